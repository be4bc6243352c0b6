// Stand-in: the host's WPF settings panel of the Occupied Bandwidth measurement is not rebuilt; this class is blank.
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Obw.Internal
{
    /// <summary>
    /// The settings panel of the Occupied Bandwidth measurement.
    /// </summary>
    internal sealed class SettingsPanel : IMeasurementSettingsPanel
    {
    }
}
