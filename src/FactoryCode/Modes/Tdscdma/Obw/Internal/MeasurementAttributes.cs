/*
 * Builds, in a fixed order, the read/write settings of the occupied bandwidth measurement: the
 * enabled switch, resolution bandwidth and its auto toggle, filter type, sweep time and its auto
 * toggle, averaging switch, count and type, the all-traces switch and the analysis thread count.
 * Each attribute uses the same signal selector key with index 0 and the OBW folder. RBW and Sweep
 * Time get state checkers built from the tags of their auto toggles, which ties each pair
 * together. Measurement caches the enabled attribute from this list by its tag.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Obw.Internal
{
    internal static class MeasurementAttributes
	{
		/// <summary>
		/// Every attribute below uses this folder, and MeasurementResults repeats the same literal
		/// for its results.
		/// </summary>
		private const string MeasurementFolder = "OBW"; // No localization or custom property name.

		public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
		{
			List<IDriverAttribute> attributes = new List<IDriverAttribute>();

			// The enabled attribute receives both its own identifier and the All Traces Enabled
			// identifier; the attribute with that second identifier is only created further down
			// this list. Its tag must match measurementEnabledTag in Measurement.
			attributes.Add(AttributeFactory.CreateMeasurementEnabledAttribute(
				AttributeAccess.ReadWrite,
				UpdateBehavior.Hardware,
				Measurement.MeasurementEnabledAttributeIdentifier,
				(int)AttributeID.All_Traces_Enabled,
				new Dictionary<string, int>() { { "TDSCDMASignal", 0 } },
				true,
				false,
				Measurement.MeasurementName,
				AttributeTag.Occupied_Bandwidth_Enabled.ToString(),
				MeasurementFolder,
				new DefaultStateChecker(),
				false));

			attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
				AttributeAccess.ReadWrite,
				UpdateBehavior.Hardware,
				(int)AttributeID.RBW_Auto_Enabled,
				new Dictionary<string, int>() { { "TDSCDMASignal", 0 } },
				true,
				false,
				"Auto RBW",
				AttributeTag.RBW_Auto_Enabled.ToString(),
				MeasurementFolder,
				new DefaultStateChecker(),
				true,
				true));

			// The RBWStateChecker is given the tag of the Auto RBW attribute built just above. The
			// value 30e3 with a Hertz unit checker is 30 kHz, and the range checker accepts 1 Hz
			// up to infinity.
			attributes.Add(AttributeFactory.CreateDoubleAttribute(
				AttributeAccess.ReadWrite,
				UpdateBehavior.Hardware,
				(int)AttributeID.RBW,
				new Dictionary<string, int>() { { "TDSCDMASignal", 0 } },
				true,
				false,
				"RBW",
				AttributeTag.RBW.ToString(),
				MeasurementFolder,
				new RBWStateChecker(AttributeTag.RBW_Auto_Enabled.ToString()),
				30e3,
				new DefaultMetricUnitsChecker(Units.Hertz),
				new DefaultDoubleRangeChecker(1, double.PositiveInfinity),
				new FrequencyFormatter(),
				true));

			// Three filter types are offered, each mapped from its RfsaRbwFilterType value to a
			// display string; Gaussian is passed after the map.
			attributes.Add(AttributeFactory.CreateEnumAttribute(
				AttributeAccess.ReadWrite,
				UpdateBehavior.Hardware,
				(int)AttributeID.RBW_Filter_Type,
				new Dictionary<string, int>() { { "TDSCDMASignal", 0 } },
				true,
				false,
				"RBW Filter Type",
				AttributeTag.RBW_Filter_Type.ToString(),
				MeasurementFolder,
				new DefaultStateChecker(),
				new Dictionary<long, string> {
					{ (long)RfsaRbwFilterType.FftBased, "FFT Based" },
					{ (long)RfsaRbwFilterType.Gaussian, "Gaussian" },
					{ (long)RfsaRbwFilterType.Flattop, "Flat" }
				},
				(long)RfsaRbwFilterType.Gaussian,
				true,
				false));

			attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
				AttributeAccess.ReadWrite,
				UpdateBehavior.Hardware,
				(int)AttributeID.Auto_Sweep_Time_Enabled,
				new Dictionary<string, int>() { { "TDSCDMASignal", 0 } },
				true,
				false,
				"Auto Sweep Time",
				AttributeTag.Auto_Sweep_Time_Enabled.ToString(),
				MeasurementFolder,
				new DefaultStateChecker(),
				true,
				true));

			// Mirrors the RBW pair: the state checker follows the Auto Sweep Time tag. The value
			// 0.66e-3 with a seconds unit checker is 0.66 ms, and the range starts at 0, so a zero
			// sweep time is within range.
			attributes.Add(AttributeFactory.CreateDoubleAttribute(
				AttributeAccess.ReadWrite,
				UpdateBehavior.Hardware,
				(int)AttributeID.Sweep_Time,
				new Dictionary<string, int>() { { "TDSCDMASignal", 0 } },
				true,
				false,
				"Sweep Time",
				AttributeTag.Sweep_Time.ToString(),
				MeasurementFolder,
				new SweepTimeStateChecker(AttributeTag.Auto_Sweep_Time_Enabled.ToString()),
				0.66e-3,
				new DefaultMetricUnitsChecker(Units.Seconds),
				new DefaultDoubleRangeChecker(0, double.PositiveInfinity),
				new SecondsFormatter(),
				true));

			attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
				AttributeAccess.ReadWrite,
				UpdateBehavior.Hardware,
				(int)AttributeID.Averaging_Enabled,
				new Dictionary<string, int>() { { "TDSCDMASignal", 0 } },
				true,
				false,
				"Averaging Enabled",
				AttributeTag.Averaging_Enabled.ToString(),
				MeasurementFolder,
				new DefaultStateChecker(),
				false,
				true));

			// The value 10 is passed, and the range 1 through int.MaxValue excludes zero and
			// negative counts.
			attributes.Add(AttributeFactory.CreateIntegerAttribute(
				AttributeAccess.ReadWrite,
				UpdateBehavior.Hardware,
				(int)AttributeID.Averaging_Count,
				new Dictionary<string, int>() { { "TDSCDMASignal", 0 } },
				true,
				false,
				"Averaging Count",
				AttributeTag.Averaging_Count.ToString(),
				MeasurementFolder,
				new DefaultStateChecker(),
				10,
				new DefaultMetricUnitsChecker(Units.None),
				new DefaultIntegerRangeChecker(1, int.MaxValue),
				true));

			// Five averaging types are mapped to display strings; Rms is passed after the map.
			attributes.Add(AttributeFactory.CreateEnumAttribute(
				AttributeAccess.ReadWrite,
				UpdateBehavior.Hardware,
				(int)AttributeID.Averaging_Type,
				new Dictionary<string, int>() { { "TDSCDMASignal", 0 } },
				true,
				false,
				"Averaging Type",
				AttributeTag.Averaging_Type.ToString(),
				MeasurementFolder,
				new DefaultStateChecker(),
				new Dictionary<long, string>
				{
					{ (long)RfsaSpectrumAveragingType.Rms, "RMS" },
					{ (long)RfsaSpectrumAveragingType.Log, "Log" },
					{ (long)RfsaSpectrumAveragingType.Scalar, "Scalar" },
					{ (long)RfsaSpectrumAveragingType.Max, "Max" },
					{ (long)RfsaSpectrumAveragingType.Min, "Min" },
				},
				(long)RfsaSpectrumAveragingType.Rms,
				true,
				false));

			// This is the attribute whose identifier the enabled attribute above receives, and
			// whose tag MeasurementTraces uses to decide trace availability.
			attributes.Add(AttributeFactory.CreateBooleanAttribute(
				AttributeAccess.ReadWrite,
				UpdateBehavior.Hardware,
				(int)AttributeID.All_Traces_Enabled,
				new Dictionary<string, int>() { { "TDSCDMASignal", 0 } },
				true,
				false,
				"All Traces Enabled",
				AttributeTag.All_Traces_Enabled.ToString(),
				MeasurementFolder,
				new DefaultStateChecker(),
				true,
				true));

			// The value 1 is passed, and the range is limited to 1 through 10 threads.
			attributes.Add(AttributeFactory.CreateIntegerAttribute(
				AttributeAccess.ReadWrite,
				UpdateBehavior.Hardware,
				(int)AttributeID.Number_Of_Analysis_Threads,
				new Dictionary<string, int>() { { "TDSCDMASignal", 0 } },
				true,
				false,
				"Number of Analysis Threads",
				AttributeTag.Number_Of_Analysis_Threads.ToString(),
				MeasurementFolder,
				new DefaultStateChecker(),
				1,
				new DefaultMetricUnitsChecker(Units.None),
				new DefaultIntegerRangeChecker(1, 10),
				true));

			// A new list is built on each call, so each caller gets its own attribute instances.
			return attributes;
		}
	}
}
