// Stand-in for the measurement contracts of InstrumentStudio's RFmx framework, written from what the plug-in calls.
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.InstrumentFramework.RFmx.Mode
{
    /// <summary>
    /// Creates a measurement of a mode; the host finds it through MEF.
    /// </summary>
    public interface IMeasurementFactory
    {
        string MeasurementName { get; }

        int MeasurementEnabledAttributeIdentifier { get; }

        IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, IColorManager colorManager);
    }

    /// <summary>
    /// What the host calls on a measurement.
    /// </summary>
    public interface IMeasurement
    {
        string Name { get; }

        string ShortName { get; }

        IDriverAttribute MeasurementEnabledAttribute { get; }

        IEnumerable<IDriverAttribute> CreateAttributes();

        IEnumerable<string> GetDataCaptureConfigurationAttributesTag();

        IEnumerable<IDriverAttribute> CreateResults();

        IEnumerable<IRepeatedAttributesCollection> CreateResultCollections();

        IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection);
    }

    /// <summary>
    /// Exports a measurement factory with the names of its measurement and mode as metadata.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportMeasurementFactoryAttribute : ExportAttribute
    {
        public ExportMeasurementFactoryAttribute(string measurementName, string modeName)
            : base(typeof(IMeasurementFactory))
        {
            MeasurementName = measurementName;
            ModeName = modeName;
        }

        public string MeasurementName { get; private set; }

        public string ModeName { get; private set; }
    }
}
