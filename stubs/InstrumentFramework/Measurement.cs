// Stand-in for the measurement and trace bases of InstrumentStudio's RFmx framework, written from what the plug-in calls.
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>
    /// The base of a measurement; the mode's attributes, markers and colours are taken and ignored.
    /// </summary>
    public abstract class BaseMeasurement : IMeasurement
    {
        protected BaseMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, IColorManager colorManager)
        {
        }

        public abstract string Name { get; }

        public abstract string ShortName { get; }

        public abstract bool SupportsCompositeMeasurement { get; }

        public abstract IDriverAttribute MeasurementEnabledAttribute { get; }

        public abstract IMeasurementSettingsPanel SettingsPanel { get; }

        public abstract IEnumerable<ITrace> DefaultVisibleTraces { get; }

        public abstract IEnumerable<IDriverAttribute> PrimaryResultsAttributes { get; }

        public abstract IEnumerable<IDriverAttribute> CreateAttributes();

        public abstract IEnumerable<string> GetDataCaptureConfigurationAttributesTag();

        public abstract IEnumerable<IDriverAttribute> CreateResults();

        public abstract IMeasurementResultsFormatter CreateResultsFormatter();

        public abstract IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections();

        public abstract IEnumerable<IRepeatedAttributesCollection> CreateResultCollections();

        public abstract IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection);
    }

    /// <summary>
    /// Formats the results of a measurement; Empty adds nothing to the host's own formatting.
    /// </summary>
    public class BaseMeasurementResultsFormatter : IMeasurementResultsFormatter
    {
        public static readonly IMeasurementResultsFormatter Empty = new BaseMeasurementResultsFormatter();
    }

    public static class TraceFactory
    {
        /// <summary>
        /// Creates a channel power trace over frequency; the flag, markers and colour index are taken and ignored.
        /// </summary>
        public static ITrace CreateChPTrace(IDriverAttribute spectrum, IDriverAttribute frequencyStart, IDriverAttribute frequencyDelta, IEnumerable<IDriverAttribute> availabilityAttributes, bool isComposite, IMarkerCollection markerCollection, int colorIndex, string label, string configurationName)
        {
            return new ChPTrace(spectrum, frequencyStart, frequencyDelta, availabilityAttributes, label, configurationName);
        }
    }

    /// <summary>
    /// A spectrum over frequency: y from the spectrum attribute, x = Frequency_Start + i * Frequency_Delta.
    /// </summary>
    internal sealed class ChPTrace : ITrace
    {
        private readonly IDriverAttribute spectrum;
        private readonly IDriverAttribute frequencyStart;
        private readonly IDriverAttribute frequencyDelta;
        private readonly IEnumerable<IDriverAttribute> availabilityAttributes;

        public ChPTrace(IDriverAttribute spectrum, IDriverAttribute frequencyStart, IDriverAttribute frequencyDelta, IEnumerable<IDriverAttribute> availabilityAttributes, string label, string configurationName)
        {
            this.spectrum = spectrum;
            this.frequencyStart = frequencyStart;
            this.frequencyDelta = frequencyDelta;
            this.availabilityAttributes = availabilityAttributes;
            Label = label;
            ConfigurationName = configurationName;
        }

        public string Label { get; private set; }

        public string ConfigurationName { get; private set; }

        public bool IsAvailable
        {
            get
            {
                return availabilityAttributes.All(attribute => true.Equals(attribute.Value));
            }
        }

        public IEnumerable<KeyValuePair<double, double>> Points
        {
            get
            {
                double start = Convert.ToDouble(frequencyStart.Value, CultureInfo.InvariantCulture);
                double delta = Convert.ToDouble(frequencyDelta.Value, CultureInfo.InvariantCulture);
                return ((float[])spectrum.Value).Select((y, i) => new KeyValuePair<double, double>(start + i * delta, y));
            }
        }

        public void Update(DriverSession session)
        {
            spectrum.Update(session);
        }
    }
}
