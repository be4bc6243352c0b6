/*
 * Builds the single spectrum trace of the occupied bandwidth measurement. The trace gets its data
 * through StaticModeOperations.FetchObwSpectrum and takes the mode's Frequency Start and Frequency
 * Delta attributes for its frequency axis. Its availability depends on the measurement enabled and
 * All Traces Enabled attributes, which are found by tag.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Obw.Internal
{
    internal sealed class MeasurementTraces
	{
		/// <summary>
		/// These two tags match the tags of the all-traces and enabled attributes built in
		/// MeasurementAttributes.
		/// </summary>
		private static readonly string MeasurementTraceEnabledTag = AttributeTag.All_Traces_Enabled.ToString();
		private static readonly string MeasurementEnabledTag = AttributeTag.Occupied_Bandwidth_Enabled.ToString();
		private static readonly string TraceLabel = Resources.Strings.TraceLabel;

        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
        {
            return new List<ITrace>()
            {
                TraceFactory.CreateChPTrace(
                    CreateSpectrumAttribute(),
                    AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.Frequency_Start.ToString()),
                    AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.Frequency_Delta.ToString()),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    false,
                    modeMarkerCollection,
                    -1,
                    TraceLabel,
                    ConfigurationLexicon.OBWTrace)
            };
        }

		/// <summary>
		/// Data come from the FetchObwSpectrum delegate in dBm, and the state checker takes both
		/// the enabled tag and the all-traces tag.
		/// </summary>
		private static IDriverAttribute CreateSpectrumAttribute()
		{
			return AttributeFactory.CreateFloatSpectrumAttribute(
				AttributeAccess.Read,
				UpdateBehavior.Hardware,
				0,
				new Dictionary<string, int>() { { "TDSCDMASignal", 0 }, { "TDSCDMAResult", 0 } },
				true,
				"OBW Trace",
				AttributeTag.OBW_Trace.ToString(),
				string.Empty,
				new MeasurementTraceStateChecker(MeasurementEnabledTag, MeasurementTraceEnabledTag),
				StaticModeOperations.FetchObwSpectrum,
				new DefaultMetricUnitsChecker(Units.Dbm));
		}

		/// <summary>
		/// Both tags belong to attributes created in MeasurementAttributes, yet this method looks
		/// them up in the list passed in as modeAttributes.
		/// </summary>
		private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
		{
			return new List<IDriverAttribute>()
				{
					AttributeUtility.GetAttributeFromTag(modeAttributes, MeasurementEnabledTag),
					AttributeUtility.GetAttributeFromTag(modeAttributes, MeasurementTraceEnabledTag),
				};
		}
	}
}
