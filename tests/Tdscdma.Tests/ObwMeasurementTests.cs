/*
 * Tests the TD-SCDMA Occupied Bandwidth plug-in through the same steps the host takes: MEF
 * discovery, measurement creation, then attributes, results and the one trace. xUnit runs the
 * constructor again for every test, so each test gets its own session, attributes and trace, and
 * values set in one test never reach another. Results and the spectrum are fed in through the
 * session, and reach the attributes and trace only when their Update is called.
 */
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Obw;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Xunit;

namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Tests
{
    public sealed class ObwMeasurementTests
    {
        private readonly DriverSession session = new DriverSession();
        private readonly Lazy<IMeasurementFactory, IDictionary<string, object>> export;
        private readonly IMeasurement measurement;
        private readonly IDriverAttribute[] attributes;
        private readonly IDriverAttribute[] results;
        private readonly ITrace trace;

        public ObwMeasurementTests()
        {
            // Only the plug-in's own assembly is catalogued, so no other exports can match.
            CompositionContainer container = new CompositionContainer(new AssemblyCatalog(typeof(MeasurementFactory).Assembly));
            // Single throws here, failing every test, unless exactly one factory is exported for
            // the mode.
            export = container.GetExports<IMeasurementFactory, IDictionary<string, object>>().Single(factory => "Tdscdma".Equals(factory.Metadata["ModeName"]));
            IDriverAttribute[] modeAttributes = { CreateModeFrequency(AttributeTag.Frequency_Start), CreateModeFrequency(AttributeTag.Frequency_Delta) };
            measurement = export.Value.CreateMeasurement(modeAttributes, null, null);
            // Find searches this combined list, so it also returns the mode frequencies.
            attributes = modeAttributes.Concat(measurement.CreateAttributes()).ToArray();
            results = measurement.CreateResults().ToArray();
            // The trace holds these same attribute objects, so values set later through Find
            // change its points.
            trace = measurement.CreateTraces(attributes, measurement.CreateResultCollections(), null).Single();
        }

        [Fact]
        public void FactoryIsFoundAndCreatesTheMeasurement()
        {
            Assert.Equal("Occupied Bandwidth", export.Metadata["MeasurementName"]);
            Assert.Equal("Occupied Bandwidth", measurement.Name);
            Assert.Equal("OBW", measurement.ShortName);
            // Assert.Same checks identity: the enabled attribute must be the very object that
            // CreateAttributes returned, not a copy.
            Assert.Same(Find(AttributeTag.Occupied_Bandwidth_Enabled), measurement.MeasurementEnabledAttribute);
            Assert.Equal(export.Value.MeasurementEnabledAttributeIdentifier, measurement.MeasurementEnabledAttribute.Identifier);
        }

        [Fact]
        public void SettingsStartAtTheirDefaultsFollowTheirAutoAttributesAndRefuseValuesOutOfRange()
        {
            IDriverAttribute rbw = Find(AttributeTag.RBW);
            IDriverAttribute sweepTime = Find(AttributeTag.Sweep_Time);
            // 30000 Hz is formatted with exponent floor(log10(30000) / 3) = 1, giving "30 kHz".
            Assert.Equal("30 kHz", rbw.FormattedValue);
            Assert.Equal("Gaussian", Find(AttributeTag.RBW_Filter_Type).FormattedValue);
            Assert.Equal(0.66e-3, sweepTime.Value);
            // Value is compared as a boxed object, so this passes only if the default is stored as
            // an int.
            Assert.Equal(10, Find(AttributeTag.Averaging_Count).Value);
            // Both are disabled at first because their auto attributes start true, and they are
            // enabled only while those are false.
            Assert.False(rbw.IsEnabled(attributes));
            Assert.False(sweepTime.IsEnabled(attributes));

            Find(AttributeTag.RBW_Auto_Enabled).Value = false;
            Find(AttributeTag.Auto_Sweep_Time_Enabled).Value = false;
            Assert.True(rbw.IsEnabled(attributes));
            Assert.True(sweepTime.IsEnabled(attributes));

            // Each value is refused by its range checker before it is stored.
            Assert.Throws<ArgumentOutOfRangeException>(() => rbw.Value = 0.0);
            Assert.Throws<ArgumentOutOfRangeException>(() => Find(AttributeTag.Number_Of_Analysis_Threads).Value = 11);
        }

        [Fact]
        public void DataCaptureConfigurationNamesItsSixAttributes()
        {
            AttributeTag[] tags = { AttributeTag.Averaging_Enabled, AttributeTag.RBW_Filter_Type, AttributeTag.Averaging_Count, AttributeTag.Averaging_Type, AttributeTag.Auto_Sweep_Time_Enabled, AttributeTag.Sweep_Time };
            // Assert.Equal compares the sequences in order, so the order of the tags matters as
            // well as the set.
            Assert.Equal(tags.Select(tag => tag.ToString()), measurement.GetDataCaptureConfigurationAttributesTag());
        }

        [Fact]
        public void ResultsShowTheSessionsValuesWhileTheMeasurementIsEnabled()
        {
            Assert.Equal(5, results.Length);
            // Results are disabled while the measurement-enabled attribute keeps its default.
            Assert.All(results, result => Assert.False(result.IsEnabled(attributes)));

            measurement.MeasurementEnabledAttribute.Value = true;
            for (int i = 0; i < results.Length; i++)
            {
                // Stores 1.0 to 5.0 under each result's selector string and identifier, before any
                // result reads them.
                session.SetValue(results[i].SelectorString, results[i].Identifier, i + 1.0);
            }
            for (int i = 0; i < results.Length; i++)
            {
                results[i].Update(session);
                Assert.True(results[i].IsEnabled(attributes));
                // For example, results[2] reads back 3.0.
                Assert.Equal(i + 1.0, results[i].Value);
            }
        }

        [Fact]
        public void TraceShowsTheSpectrumOverFrequencyWhileTracesAreEnabled()
        {
            measurement.MeasurementEnabledAttribute.Value = true;
            Find(AttributeTag.Frequency_Start).Value = 2010e6;
            Find(AttributeTag.Frequency_Delta).Value = 100e3;
            // The first result's selector string is the key under which the trace's spectrum is
            // fetched.
            session.SetObwSpectrum(results[0].SelectorString, new float[] { -80, -30, -80 });
            trace.Update(session);
            Assert.Equal("Spectrum", trace.Label);
            Assert.True(trace.IsAvailable);
            // x = 2010e6 + i * 100e3 for i = 0, 1, 2; these sums are whole numbers, so exact
            // double equality holds.
            Assert.Equal(new[] { 2010e6, 2010.1e6, 2010.2e6 }, trace.Points.Select(point => point.Key));
            // The float samples are widened to double exactly, since they are whole numbers.
            Assert.Equal(new[] { -80.0, -30.0, -80.0 }, trace.Points.Select(point => point.Value));

            Find(AttributeTag.All_Traces_Enabled).Value = false;
            // Availability is worked out on each read, so no further Update is needed.
            Assert.False(trace.IsAvailable);
        }

        private static IDriverAttribute CreateModeFrequency(AttributeTag tag)
        {
            return AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Software, 0, new Dictionary<string, int>(), true, false, tag.ToString(), tag.ToString(), "Mode", new DefaultStateChecker(), 0, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(0, double.PositiveInfinity), new FrequencyFormatter(), true);
        }

        private IDriverAttribute Find(AttributeTag tag)
        {
            // Gives null for a tag that is not in the list.
            return AttributeUtility.GetAttributeFromTag(attributes, tag.ToString());
        }
    }
}
