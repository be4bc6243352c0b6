/*
 * Defines the occupied bandwidth measurement for the Tdscdma mode by joining three static
 * builders. MeasurementAttributes supplies the settings, MeasurementResults the read-only results
 * and MeasurementTraces the single spectrum trace. The host must call CreateAttributes before
 * reading MeasurementEnabledAttribute, and CreateTraces before reading DefaultVisibleTraces. Both
 * properties only return what those calls cached and stay null until then. The name and the
 * enabled identifier are static, so MeasurementFactory and the attribute builders can read them
 * without an instance.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Obw.Internal
{
    /// <summary>
    /// This is the concrete class that implements the Occupied Bandwidth measurement's functionality.
    /// </summary>
    internal class Measurement : BaseMeasurement
	{
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the Measurement class.
        /// </summary>
        /// <param name="modeAttributes">A list of attributes supported by the current mode.</param>
        /// <param name="modeMarkerCollection">A collection of markers supported by the current mode.</param>
        /// <param name="colorManager">A color manager that provides trace color.</param>
        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, IColorManager colorManager)
            : base(modeAttributes, modeMarkerCollection, colorManager)
        {
            // The panel is created once per measurement and SettingsPanel returns this same object
            // every time.
            settingsPanel = new SettingsPanel();
        }
        #endregion

        #region Variables
        /// <summary>
        /// Tags of the settings that affect data capture; each of them is created in
        /// MeasurementAttributes, while RBW, Auto RBW, All Traces Enabled and Number of Analysis
        /// Threads are left out. GetDataCaptureConfigurationAttributesTag turns them into strings
        /// on every enumeration.
        /// </summary>
        private static readonly AttributeTag[] AttributesForDataCaptureConfiguration = { AttributeTag.Averaging_Enabled, AttributeTag.RBW_Filter_Type, AttributeTag.Averaging_Count, AttributeTag.Averaging_Type, AttributeTag.Auto_Sweep_Time_Enabled, AttributeTag.Sweep_Time };

        /// <summary>
        /// Must equal the tag given to the enabled attribute in MeasurementAttributes, because
        /// CreateAttributes finds that attribute by this tag.
        /// </summary>
        private readonly string measurementEnabledTag = AttributeTag.Occupied_Bandwidth_Enabled.ToString();
        private readonly IMeasurementSettingsPanel settingsPanel;
        /// <summary>
        /// Set by CreateAttributes; it is null before that call.
        /// </summary>
        private IDriverAttribute measurementEnabledAttribute;
        /// <summary>
        /// Set by CreateTraces to every trace it built; it is null before that call.
        /// </summary>
        private IEnumerable<ITrace> defaultVisibleTraces;
        #endregion

        #region Static
        /// <summary>
        /// Gets the measurement name.
        /// </summary>
        public static string MeasurementName
        {
            get
            {
                return Resources.Strings.OccupiedBandwidth;
            }
        }

        /// <summary>
        /// Gets the identifier for the Measurement Enabled attribute.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier
        {
            get
            {
                // Casts the driver enum value to the int that MeasurementAttributes passes to the
                // enabled attribute and that MeasurementFactory reports.
                return (int)AttributeID.Occupied_Bandwidth_Enabled;
            }
        }
        #endregion

        #region Properties
        /// <inheritdoc/>
        public override string Name
        {
            get
            {
                return MeasurementName;
            }
        }

        /// <inheritdoc/>
        public override string ShortName
        {
            get
            {
                return Resources.Strings.OBW;
            }
        }

        /// <inheritdoc/>
        public override bool SupportsCompositeMeasurement
        {
            get
            {
                return true;
            }
        }

        /// <inheritdoc/>
        public override IDriverAttribute MeasurementEnabledAttribute
        {
            get
            {
                return measurementEnabledAttribute;
            }
        }

        /// <inheritdoc/>
        public override IMeasurementSettingsPanel SettingsPanel
        {
            get
            {
                return settingsPanel;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<ITrace> DefaultVisibleTraces
        {
            get
            {
                return defaultVisibleTraces;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes
        {
            get
            {
                // No result is singled out as primary; an empty sequence is returned, not null.
                return Enumerable.Empty<IDriverAttribute>();
            }
        }
        #endregion

        #region Methods
        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            IEnumerable<IDriverAttribute> attributes = MeasurementAttributes.CreateMeasurementAttributes();

            // Each call builds a fresh list, so this replaces any previously cached enabled
            // attribute with the one from the new list.
            measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(attributes, measurementEnabledTag);

            return attributes;
        }

        /// <inheritdoc />
        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Uses the enum's ToString, so AttributeTag.Sweep_Time becomes "Sweep_Time", the same
            // form the attribute builders use for their tags.
            return AttributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            return MeasurementResults.CreateMeasurementResults();
        }

        /// <inheritdoc/>
        public override IMeasurementResultsFormatter CreateResultsFormatter()
        {
            return BaseMeasurementResultsFormatter.Empty;
        }

        /// <inheritdoc/>
        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections()
        {
            // This measurement has no repeated attribute or result groups; both collection methods
            // return empty sequences rather than null.
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        /// <inheritdoc/>
        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        /// <inheritdoc/>
        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            IEnumerable<ITrace> traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);

            // Every trace built here is shown by default; with the single trace from
            // MeasurementTraces, that one trace is visible.
            defaultVisibleTraces = traces;

            return traces;
        }
        #endregion
    }
}
