using System;
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Native;

namespace Garletor.FileTypeSupport.Framework.Integration
{
    /// <summary>
    /// What a file type says about itself: its id, names, file name patterns, icon, settings pages and state. A new
    /// one is enabled.
    /// </summary>
    public class FileTypeInformation : MetaDataContainer, IFileTypeInformation
    {
        public FileTypeDefinitionId FileTypeDefinitionId { get; set; }

        public LocalizableString FileTypeName { get; set; }

        public LocalizableString FileTypeDocumentName { get; set; }

        public LocalizableString FileTypeDocumentsName { get; set; }

        public LocalizableString Description { get; set; }

        public Version FileTypeFrameworkVersion { get; set; }

        public string FileDialogWildcardExpression { get; set; }

        public string DefaultFileExtension { get; set; }

        public IconDescriptor Icon { get; set; } = new IconDescriptor();

        public bool Hidden { get; set; }

        public bool Enabled { get; set; } = true;

        public bool Removed { get; set; }

        public Regex Expression { get; set; }

        public bool IsBilingualDocumentFileType { get; set; }

        public string[] WinFormSettingsPageIds { get; set; }

        public string[] SilverlightSettingsPageIds { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        /// <summary>
        /// The extensions the file dialog patterns name ("*.yaml;*.yml" gives "yaml" and "yml").
        /// </summary>
        public string[] Extensions
        {
            get
            {
                return (FileDialogWildcardExpression ?? string.Empty)
                    .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(pattern => pattern.Trim().TrimStart('*').TrimStart('.'))
                    .Where(extension => extension.Length > 0)
                    .ToArray();
            }
        }

        /// <summary>
        /// True when the file's name matches one of the file dialog patterns, or the expression.
        /// </summary>
        public bool MatchesFileName(string filePath)
        {
            var fileName = System.IO.Path.GetFileName(filePath);
            if (Expression != null && Expression.IsMatch(filePath))
            {
                return true;
            }
            return (FileDialogWildcardExpression ?? string.Empty)
                .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Any(pattern => Regex.IsMatch(fileName, "^" + Regex.Escape(pattern.Trim()).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase));
        }

        public override string ToString() => FileTypeDefinitionId.Id;
    }
}
