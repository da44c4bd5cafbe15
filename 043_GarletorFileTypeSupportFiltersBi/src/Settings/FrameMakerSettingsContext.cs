namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings
{
    /// <summary>
    /// Defines specific information, related to the filter settings.
    /// </summary>
    internal class FrameMakerSettingsContext
    {
        /// <summary>
        /// Gets or sets the common settings instance of the Frame Maker filter.
        /// </summary>
        public CommonSettings CommonSettings { get; set; }

        /// <summary>
        /// Gets or sets the Non Translatable Styles settings instance of the Frame Maker filter.
        /// </summary>
        public NonTranslatableStylesSettings NonTranslatableStylesSettings { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FrameMakerSettingsContext"/> class.
        /// </summary>
        public FrameMakerSettingsContext()
        {
            // Both settings objects are created here, so neither is null right after construction.
            // Each starts at its own defaults through its constructor.
            CommonSettings = new CommonSettings();
            NonTranslatableStylesSettings = new NonTranslatableStylesSettings();
        }
    }
}
