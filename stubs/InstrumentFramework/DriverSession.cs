// Stand-in for the RFmx TD-SCDMA driver session and the analyzer behind it. It measures nothing:
// whoever drives it puts in what the analyzer would measure.
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>
    /// Keeps attribute values by selector string and identifier, and the Occupied Bandwidth spectrum by selector string.
    /// </summary>
    public sealed class DriverSession
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly Dictionary<string, float[]> obwSpectra = new Dictionary<string, float[]>();

        public void SetValue(string selectorString, int identifier, object value)
        {
            values[selectorString + "#" + identifier] = value;
        }

        public bool TryGetValue(string selectorString, int identifier, out object value)
        {
            return values.TryGetValue(selectorString + "#" + identifier, out value);
        }

        public void SetObwSpectrum(string selectorString, float[] spectrum)
        {
            obwSpectra[selectorString] = spectrum;
        }

        public float[] FetchObwSpectrum(string selectorString)
        {
            float[] spectrum;
            return obwSpectra.TryGetValue(selectorString, out spectrum) ? spectrum : new float[0];
        }
    }
}
