/*
 * Abstract base for IFileTypeCreator that leaves every member to subclasses: a description, a
 * template component builder and the wizard pages of a new file type.
 */
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi.Implementation
{
    /// <summary>
    /// The base of file type creators.
    /// </summary>
    public abstract class FileTypeCreator : IFileTypeCreator
    {
        public abstract LocalizableString Description { get; }

        public abstract IFileTypeComponentBuilder TemplateComponentBuilder { get; }

        /// <summary>
        /// The pages are built for the settings bundle the caller passes in.
        /// </summary>
        public abstract IEnumerable<FileTypeCreatorWizardPage> CreateWizardPages(ISettingsBundle settingsBundle);
    }
}
