using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma
{
    /// <summary>
    /// The operations of the TD-SCDMA mode that read the driver session.
    /// </summary>
    internal static class StaticModeOperations
    {
        /// <summary>
        /// Fetches the Occupied Bandwidth spectrum, in dBm, of the signal and result that the selector string names.
        /// </summary>
        public static float[] FetchObwSpectrum(DriverSession session, string selectorString)
        {
            // The selector string is passed on unchanged; what comes back for an unknown selector
            // is up to the session.
            return session.FetchObwSpectrum(selectorString);
        }
    }
}
