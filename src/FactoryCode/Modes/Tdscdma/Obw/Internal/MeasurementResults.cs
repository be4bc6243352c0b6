/*
 * Builds the five read-only result attributes of the occupied bandwidth measurement: occupied
 * bandwidth, absolute power, start frequency, stop frequency and span. Each is a double created
 * with NaN, an unbounded range and a MeasurementResultStateChecker built from the enabled tag, so
 * its state is checked against the measurement's enabled switch. Measurement.CreateResults returns
 * this list unchanged, and a new list is built on each call.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Obw.Internal
{
    internal sealed class MeasurementResults
	{
        /// <summary>
        /// Same folder literal as MeasurementAttributes, so results and settings share the OBW
        /// folder name.
        /// </summary>
        private static readonly string MeasurementFolder = "OBW"; // No localization or custom property name.
        /// <summary>
        /// Matches the tag of the enabled attribute built in MeasurementAttributes.
        /// </summary>
        private static readonly string MeasurementEnabledTag = AttributeTag.Occupied_Bandwidth_Enabled.ToString();

        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            List<IDriverAttribute> attributes = new List<IDriverAttribute>();

            // Result attributes carry a result selector with index 0 in addition to the signal
            // selector that the settings use.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Read,
                UpdateBehavior.Hardware,
                (int)AttributeID.Result_Occupied_Bandwidth,
                new Dictionary<string, int>() { { "TDSCDMASignal", 0 }, { "TDSCDMAResult", 0 } },
                true,
                true,
                "Occupied Bandwidth",
                AttributeTag.Result_Occupied_Bandwidth.ToString(),
                MeasurementFolder,
                new MeasurementResultStateChecker(MeasurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new FrequencyFormatter(),
                true));

            // Absolute power uses dBm units and the log-units formatter, unlike the Hertz results
            // around it.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Read,
                UpdateBehavior.Hardware,
                (int)AttributeID.Result_Absolute_Power,
                new Dictionary<string, int>() { { "TDSCDMASignal", 0 }, { "TDSCDMAResult", 0 } },
                true,
                true,
                "Absolute Power",
                AttributeTag.Result_Absolute_Power.ToString(),
                MeasurementFolder,
                new MeasurementResultStateChecker(MeasurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Dbm),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new LogUnitsFormatter(),
                true));

            // Start and stop frequency use the same Hertz unit checker and frequency formatter as
            // the occupied bandwidth result.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Read,
                UpdateBehavior.Hardware,
                (int)AttributeID.Result_Start_Frequency,
                new Dictionary<string, int>() { { "TDSCDMASignal", 0 }, { "TDSCDMAResult", 0 } },
                true,
                true,
                "Start Frequency",
                AttributeTag.Result_Start_Frequency.ToString(),
                MeasurementFolder,
                new MeasurementResultStateChecker(MeasurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new FrequencyFormatter(),
                true));

            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Read,
                UpdateBehavior.Hardware,
                (int)AttributeID.Result_Stop_Frequency,
                new Dictionary<string, int>() { { "TDSCDMASignal", 0 }, { "TDSCDMAResult", 0 } },
                true,
                true,
                "Stop Frequency",
                AttributeTag.Result_Stop_Frequency.ToString(),
                MeasurementFolder,
                new MeasurementResultStateChecker(MeasurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new FrequencyFormatter(),
                true));

            // Span is keyed by the signal selector only, without the result selector that the four
            // results above carry.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Read,
                UpdateBehavior.Hardware,
                (int)AttributeID.Result_Span,
                new Dictionary<string, int>() { { "TDSCDMASignal", 0 } },
                true,
                true,
                "Span",
                AttributeTag.Result_Span.ToString(),
                MeasurementFolder,
                new MeasurementResultStateChecker(MeasurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new FrequencyFormatter(),
                true));

            return attributes;
        }
    }
}
