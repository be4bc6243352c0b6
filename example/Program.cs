/*
 * Loads every MEF export found in the program's own directory, picks the one measurement factory
 * whose ModeName metadata is "Tdscdma", and builds its settings, results and single trace around
 * two mode frequency attributes. Each Tag=value argument then either puts a spectrum or a result
 * value into the driver session, as an analyzer would, or sets a setting's value. Only after all
 * arguments are applied are the attributes and the trace updated from the session and printed, so
 * arguments can be given in any order.
 */
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Example
{
    /// <summary>
    /// Does InstrumentStudio's part for the Occupied Bandwidth plug-in, with Tag=value arguments.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            CompositionContainer container = new CompositionContainer(new DirectoryCatalog(AppContext.BaseDirectory));
            // Single throws unless exactly one catalogued export has ModeName "Tdscdma".
            IMeasurementFactory factory = container.GetExports<IMeasurementFactory, IDictionary<string, object>>().Single(export => "Tdscdma".Equals(export.Metadata["ModeName"])).Value;
            DriverSession session = new DriverSession();
            // The mode supplies the x axis of the trace: Frequency_Start and Frequency_Delta.
            IDriverAttribute[] modeAttributes = { CreateModeFrequency(AttributeTag.Frequency_Start), CreateModeFrequency(AttributeTag.Frequency_Delta) };
            IMeasurement measurement = factory.CreateMeasurement(modeAttributes, null, null);
            // The mode attributes are put in front so that tag lookup and the enabled checks can
            // find them next to the measurement's own settings.
            IDriverAttribute[] settings = modeAttributes.Concat(measurement.CreateAttributes()).ToArray();
            IDriverAttribute[] results = measurement.CreateResults().ToArray();
            ITrace trace = measurement.CreateTraces(settings, measurement.CreateResultCollections(), null).Single();

            foreach (string argument in args)
            {
                // The count of 2 splits only at the first '=', so "A=b=c" gives the tag "A" and
                // the value "b=c".
                string[] pair = argument.Split(new[] { '=' }, 2);
                // Both lookups give null for an unknown tag; a result tag is tried first.
                IDriverAttribute result = AttributeUtility.GetAttributeFromTag(results, pair[0]);
                IDriverAttribute setting = AttributeUtility.GetAttributeFromTag(settings, pair[0]);
                try
                {
                    if (pair[0] == AttributeTag.OBW_Trace.ToString())
                    {
                        // The spectrum is stored under the first result's selector string, which
                        // is the key the trace's spectrum reads back. For example,
                        // "OBW_Trace=-80,-30,-80" stores three points.
                        session.SetObwSpectrum(results[0].SelectorString, pair[1].Split(',').Select(y => float.Parse(y, CultureInfo.InvariantCulture)).ToArray());
                    }
                    else if (result != null)
                    {
                        // The value goes into the session, not into the attribute; the result only
                        // takes it when it is updated in the print loop below.
                        session.SetValue(result.SelectorString, result.Identifier, double.Parse(pair[1], CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        // The text is converted to the type of the current value, such as double
                        // for RBW or int for Averaging_Count. The setter's range check may then
                        // throw ArgumentOutOfRangeException, which is reported below.
                        setting.Value = Convert.ChangeType(pair[1], setting.Value.GetType(), CultureInfo.InvariantCulture);
                    }
                }
                catch (ArgumentOutOfRangeException exception)
                {
                    Console.WriteLine("{0} refused: {1}", pair[0], exception.Message);
                }
            }

            Console.WriteLine("{0} ({1})", measurement.Name, measurement.ShortName);
            foreach (IDriverAttribute attribute in settings.Concat(results))
            {
                // Updating before printing lets results show the session values set above.
                attribute.Update(session);
                Console.WriteLine("{0} / {1}: {2}{3}", attribute.Folder, attribute.DisplayName, attribute.FormattedValue, attribute.IsEnabled(settings) ? string.Empty : " (disabled)");
            }
            // The spectrum is refreshed from the session here; the trace is available only while
            // the measurement and its traces are enabled.
            trace.Update(session);
            Console.WriteLine("{0}: {1}", trace.Label, trace.IsAvailable ? "available" : "unavailable");
            foreach (KeyValuePair<double, double> point in trace.Points)
            {
                // For example, a key of 2010.1e6 prints as "2010.1 MHz".
                Console.WriteLine("{0}: {1} dBm", new FrequencyFormatter().Format(point.Key), point.Value);
            }
        }

        private static IDriverAttribute CreateModeFrequency(AttributeTag tag)
        {
            // With identifier 0 and no selectors, the selector string is empty. Software update
            // behaviour means Update leaves the value alone, so only the Value setter changes it,
            // within 0 to positive infinity.
            return AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Software, 0, new Dictionary<string, int>(), true, false, tag.ToString(), tag.ToString(), "Mode", new DefaultStateChecker(), 0, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(0, double.PositiveInfinity), new FrequencyFormatter(), true);
        }
    }
}
