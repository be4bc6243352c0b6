// Stand-in for the attribute and trace contracts of InstrumentStudio's RFSigAn framework, written from what the plug-in calls.
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    public enum AttributeAccess
    {
        Read,
        ReadWrite
    }

    public enum UpdateBehavior
    {
        Hardware,
        Software
    }

    public enum Units
    {
        None,
        Hertz,
        Seconds,
        Dbm
    }

    public enum RfsaRbwFilterType
    {
        FftBased,
        Gaussian,
        Flattop
    }

    public enum RfsaSpectrumAveragingType
    {
        Rms,
        Log,
        Scalar,
        Max,
        Min
    }

    /// <summary>
    /// A setting or a result of the driver, as the host shows it.
    /// </summary>
    public interface IDriverAttribute
    {
        int Identifier { get; }

        string Tag { get; }

        string DisplayName { get; }

        string Folder { get; }

        string SelectorString { get; }

        /// <summary>
        /// Gets or sets the value; a value outside the attribute's range is refused with ArgumentOutOfRangeException.
        /// </summary>
        object Value { get; set; }

        string FormattedValue { get; }

        bool IsEnabled(IEnumerable<IDriverAttribute> attributes);

        /// <summary>
        /// Writes a hardware setting to the session, or reads a hardware result from it.
        /// </summary>
        void Update(DriverSession session);
    }

    /// <summary>
    /// A trace of a measurement: x and y points.
    /// </summary>
    public interface ITrace
    {
        string Label { get; }

        string ConfigurationName { get; }

        bool IsAvailable { get; }

        IEnumerable<KeyValuePair<double, double>> Points { get; }

        void Update(DriverSession session);
    }

    public interface IMarkerCollection
    {
    }

    public interface IColorManager
    {
    }

    public interface IMeasurementSettingsPanel
    {
    }

    public interface IRepeatedAttributesCollection
    {
    }

    public interface IMeasurementResultsFormatter
    {
    }
}
