namespace Garletor.ProjectApi.Settings.SettingTypes
{
    /// <summary>
    /// What updating a translation memory does with a unit whose source is already there with
    /// another translation. Callers name some choices in their own words: those names are
    /// aliases of one value.
    /// </summary>
    public enum TmImportOption
    {
        AlwaysAddNewTranslation = 0,
        AddNewTranslation = AlwaysAddNewTranslation,
        OverwriteExistingTranslation = 1,
        LeaveUnchangedTranslation = 2,
        KeepExistingTranslation = LeaveUnchangedTranslation,
        LeaveExistingTranslationUnchanged = LeaveUnchangedTranslation,
        KeepMostRecentTranslation = 3,
        MergeTranslation = 4,
        /// <summary>
        /// Only the translation the unit holds now is overwritten.
        /// </summary>
        OverwriteCurrentTranslation = 5,
        KeepOldestTranslation = 6,
        /// <summary>
        /// A unit whose source is there with another translation is overwritten only when the
        /// memory's own user changed it last; another user's unit is left as it is.
        /// </summary>
        UpdateOnlyIfAreadyOnlyModifiedBySameTm = 7
    }
}
