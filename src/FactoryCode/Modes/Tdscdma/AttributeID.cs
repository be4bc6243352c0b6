namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma
{
    /// <summary>
    /// The identifiers under which the driver session keeps the attributes of the TD-SCDMA mode.
    /// </summary>
    public enum AttributeID
    {
        /// <summary>
        /// Numbering starts at 1 and goes up by one per member, so inserting or reordering members
        /// renumbers everything after.
        /// </summary>
        Occupied_Bandwidth_Enabled = 1,
        All_Traces_Enabled,
        RBW_Auto_Enabled,
        RBW,
        RBW_Filter_Type,
        Auto_Sweep_Time_Enabled,
        Sweep_Time,
        Averaging_Enabled,
        Averaging_Count,
        Averaging_Type,
        Number_Of_Analysis_Threads,
        Result_Occupied_Bandwidth,
        Result_Absolute_Power,
        Result_Start_Frequency,
        Result_Stop_Frequency,
        Result_Span
    }
}
