namespace PartsFinder
{
    /// <summary>
    /// What HomeInstrumentSelector.CheckForModel found for a catalog, by the int it returns.
    /// </summary>
    public enum ModelFoundStatus
    {
        /// <summary>Not installed.</summary>
        NoModel = 0,
        /// <summary>Installed and up to date.</summary>
        ModelIsCurrent = 1,
        /// <summary>A newer version than the installed one.</summary>
        ModelIsNew = 2
    }
}
