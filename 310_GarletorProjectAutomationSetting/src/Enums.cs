namespace Garletor.ProjectAutomation.Settings
{
    /// <summary>
    /// Enumeration of the specified format should be Segment or Paragraph.
    /// </summary>
    public enum AppendToUnitType
    {
        /// <summary>
        /// The specified format should be appended to the end of the unit of the segment.
        /// </summary>
        Segment = 0,

        /// <summary>
        /// The specified format should be appended to the end of the unit of the paragraph.
        /// </summary>
        Paragraph
    }

    /// <summary>
    /// Document export file version, for example, the native version of file format, or the bilingual version.
    /// </summary>
    public enum ExportFileVersion
    {
        /// <summary>
        /// The values are set explicitly and are likely to be persisted as numbers, so existing
        /// members should not be renumbered.
        /// </summary>
        Native = 0,
        Bilingual = 1,
        Current = 2
    }

    /// <summary>
    /// The format that dates and measurements should be displayed in.
    /// </summary>
    public enum MeasurementsFormattingMode
    {
        /// <summary>
        /// Only the first member is pinned to 0, and the rest follow in declaration order.
        /// Inserting a member in the middle shifts every later value.
        /// </summary>
        Auto_FromDocument = 0, 
        Auto_FromMemory, 
        DeleteWhitespace, 
        InsertSpace, 
        InsertNonbreakingSpace, 
        InsertSpecifiedSeparator 
    }
    
    /// <summary>
    ///  A flag that indicates how no match action is performed.
    /// </summary>
    public enum NoTranslationMemoryMatchFoundAction 
    {
        /// <summary>
        /// No member has an explicit value, so CopySourceToTarget is 0 and is what an uninitialized
        /// field holds.
        /// </summary>
        CopySourceToTarget,
        ApplyAutomatedTranslation,
        LeaveEmpty
    }

    /// <summary>
    /// Whether translation should look for matches of accepted (accepted changes) or rejected (original 
    /// text before any track changes) revisions.
    /// </summary>
    public enum SourceTrackChangesLookupMode 
    {
        /// <summary>
        /// The numbering is deliberately out of declaration order. LookupWithTrackChangesRejected
        /// is 0, so it is the default value of this enum, not NoLookup.
        /// </summary>
        NoLookup = 1,
        LookupWithTrackChangesRejected = 0,
        LookupWithTrackChangesAccepted = 2
    }

    /// <summary>
    /// Import options from TMX containing multiple translations for the same source.
    /// </summary>
    public enum TmImportOption
    {
        /// <summary>
        /// AlwaysAddNewTranslation is 0 and is the default. New options belong at the end so stored
        /// numeric values stay valid.
        /// </summary>
        AlwaysAddNewTranslation, 
        OverwriteExistingTranslation,
        LeaveUnchangedTranslation, 
        KeepMostRecentTranslation, 
        MergeTranslation
    }

    /// <summary>
    /// Defines how a given translation on the target gets updated.
    /// </summary>
    public enum TranslationUpdateMode 
    {
        /// <summary>
        /// KeepExistingTranslation is 0, so an unset field keeps the existing target text.
        /// </summary>
        KeepExistingTranslation,
        OverwriteExistingTranslationIfBetterMatch,
        OverwriteExistingTranslation
    }
}
