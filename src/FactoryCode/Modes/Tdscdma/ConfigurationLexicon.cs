namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma
{
    /// <summary>
    /// The names under which the host saves the configuration of the TD-SCDMA mode.
    /// </summary>
    internal static class ConfigurationLexicon
    {
        /// <summary>
        /// The string has no underscore, unlike AttributeTag.OBW_Trace, so the two never compare
        /// equal.
        /// </summary>
        public const string OBWTrace = "OBWTrace";
    }
}
