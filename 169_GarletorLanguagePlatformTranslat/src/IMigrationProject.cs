using System;

namespace Garletor.LanguagePlatform.TranslationMemoryMigrationApi
{
    /// <summary>
    /// Represents an instance of a migration project.
    /// </summary>
    public interface IMigrationProject
    {
        /// <summary>
        /// Gets the input translation memory collection.
        /// </summary>
        IInputTranslationMemoryCollection InputTranslationMemories
        {
            // Inputs are registered here first; outputs built from them are added through
            // OutputTranslationMemories.
            get;
        }

        /// <summary>
        /// Gets the output translation memory collection.
        /// </summary>
        IOutputTranslationMemoryCollection OutputTranslationMemories
        {
            // ProcessAll works through every entry in this collection, so outputs must be set up
            // before calling it.
            get;
        }

        /// <summary>
        /// Processes all output translation memories.
        /// </summary>
        /// <param name="progressEventHandler">The progress event handler.</param>
        void ProcessAll(EventHandler<ProgressEventArgs> progressEventHandler);
    }
}
