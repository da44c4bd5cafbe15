namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// How auto-localization writes the space between a number and its unit of measurement
    /// (<see cref="TranslationMemorySettings.MeasurementsFormattingMode"/>). The numeric values
    /// are stored in settings, so they stay as they are.
    /// </summary>
    public enum MeasurementsFormattingMode
    {
        /// <summary>As the document's source segment writes it.</summary>
        AutoFromDocument = 0,
        /// <summary>As the translation memory's target segment writes it.</summary>
        AutoFromMemory = 1,
        /// <summary>No space.</summary>
        DeleteWhitespace = 2,
        /// <summary>A normal space.</summary>
        InsertSpace = 3,
        /// <summary>A non-breaking space.</summary>
        InsertNonbreakingSpace = 4,
        /// <summary>The separator in <see cref="TranslationMemorySettings.MeasurementsFormattingCustomSpace"/>.</summary>
        InsertSpecifiedSeparator = 5
    }
}
