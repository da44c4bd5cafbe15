using System;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Describes a file type: its id, names, file extensions, icon and settings pages.
    /// </summary>
    public interface IFileTypeInformation : IMetaDataContainer, IFileTypeDefinitionAware
    {
        FileTypeDefinitionId FileTypeDefinitionId { get; set; }

        LocalizableString FileTypeName { get; set; }

        /// <summary>
        /// What one document of this type is called (e.g. "Word document").
        /// </summary>
        LocalizableString FileTypeDocumentName { get; set; }

        /// <summary>
        /// What documents of this type are called (e.g. "Word documents").
        /// </summary>
        LocalizableString FileTypeDocumentsName { get; set; }

        LocalizableString Description { get; set; }

        Version FileTypeFrameworkVersion { get; set; }

        /// <summary>
        /// The wildcards for the open dialog, separated by ';' (e.g. "*.xml;*.xsd").
        /// </summary>
        string FileDialogWildcardExpression { get; set; }

        string DefaultFileExtension { get; set; }

        IconDescriptor Icon { get; set; }

        /// <summary>
        /// True when the file type is not shown in lists of file types.
        /// </summary>
        bool Hidden { get; set; }

        bool Enabled { get; set; }

        /// <summary>
        /// True when the user removed the file type from the project.
        /// </summary>
        bool Removed { get; set; }

        /// <summary>
        /// The expression that file names of the type match, or null.
        /// </summary>
        System.Text.RegularExpressions.Regex Expression { get; set; }

        /// <summary>
        /// True when files of this type are bilingual (have a target already).
        /// </summary>
        bool IsBilingualDocumentFileType { get; set; }

        string[] WinFormSettingsPageIds { get; set; }

        string[] SilverlightSettingsPageIds { get; set; }

        /// <summary>
        /// The file extensions of <see cref="FileDialogWildcardExpression"/>, without the "*.".
        /// </summary>
        string[] Extensions { get; }
    }
}
