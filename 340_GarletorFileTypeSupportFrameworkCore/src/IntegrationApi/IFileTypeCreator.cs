using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Makes new file types of one kind: the new type's components start from a template, and its settings are asked
    /// for on pages of the new file type wizard.
    /// </summary>
    public interface IFileTypeCreator
    {
        /// <summary>
        /// The kind of file type made, as the user chooses it.
        /// </summary>
        LocalizableString Description { get; }

        /// <summary>
        /// The component builder the new file type starts from.
        /// </summary>
        IFileTypeComponentBuilder TemplateComponentBuilder { get; }

        /// <summary>
        /// The wizard pages that ask for the new type's settings, kept in <paramref name="settingsBundle"/>.
        /// </summary>
        IEnumerable<Implementation.FileTypeCreatorWizardPage> CreateWizardPages(ISettingsBundle settingsBundle);
    }
}
