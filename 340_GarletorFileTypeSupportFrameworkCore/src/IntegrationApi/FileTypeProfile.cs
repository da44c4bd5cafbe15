using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml;
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// How a user customized a file type definition: its id, names, description, file extensions and icon. It is kept in
    /// the settings as a "FileTypeInformation" element.
    /// </summary>
    [DataContract(Name = "FileTypeInformation", Namespace = XmlNamespace)]
    public class FileTypeProfile
    {
        public const string XmlNamespace = "http://www.garletor.com/filetypesupport";

        [DataMember(Order = 0)]
        public string FileTypeDefinitionId { get; set; }

        [DataMember(Order = 1)]
        public string FileTypeName { get; set; }

        [DataMember(Order = 2)]
        public string FileTypeDocumentName { get; set; }

        [DataMember(Order = 3)]
        public string FileTypeDocumentsName { get; set; }

        [DataMember(Order = 4)]
        public string Description { get; set; }

        /// <summary>
        /// The same as <see cref="Description"/>.
        /// </summary>
        public string FileTypeDescription
        {
            get => Description;
            set => Description = value;
        }

        /// <summary>
        /// The wildcards of the file type, separated by ';' (e.g. "*.xml;*.xsd").
        /// </summary>
        [DataMember(Order = 5)]
        public string FileDialogWildcardExpression { get; set; }

        [DataMember(Order = 6, Name = "Expression")]
        private string ExpressionPattern { get; set; }

        /// <summary>
        /// The expression that file names of the type match, or null.
        /// </summary>
        public Regex Expression
        {
            get => string.IsNullOrEmpty(ExpressionPattern) ? null : new Regex(ExpressionPattern);
            set => ExpressionPattern = value?.ToString();
        }

        /// <summary>
        /// The icon file of the type, base64 encoded, or null.
        /// </summary>
        [DataMember(Order = 7)]
        public string IconContent { get; set; }

        [DataMember(Order = 8)]
        public bool IsStandardCustomization { get; set; }

        /// <summary>
        /// The file extensions of <see cref="FileDialogWildcardExpression"/>, without "*.".
        /// </summary>
        public string[] FileTypeExtensions
        {
            get => FileDialogWildcardExpression?.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(w => w.Trim().TrimStart('*').TrimStart('.')).ToArray();
            set => FileDialogWildcardExpression = value == null ? null : string.Join(";", value.Select(e => "*." + e.TrimStart('.')));
        }

        /// <summary>
        /// The profile in its XML form, or null when the text holds none.
        /// </summary>
        public static FileTypeProfile GetFileTypeProfile(string profileXml)
        {
            if (string.IsNullOrWhiteSpace(profileXml))
            {
                return null;
            }
            using (var reader = XmlReader.Create(new StringReader(profileXml), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                return (FileTypeProfile)new DataContractSerializer(typeof(FileTypeProfile)).ReadObject(reader);
            }
        }

        /// <summary>
        /// The profile in its XML form.
        /// </summary>
        public string ToXml()
        {
            using (var writer = new StringWriter())
            using (var xml = XmlWriter.Create(writer, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                new DataContractSerializer(typeof(FileTypeProfile)).WriteObject(xml, this);
                xml.Flush();
                return writer.ToString();
            }
        }

        /// <summary>
        /// Gives the definition the names, description, wildcards, expression and icon of the profile (what the profile has).
        /// </summary>
        public static void ApplyProfile(IFileTypeDefinition fileTypeDefinition, FileTypeProfile profile)
        {
            if (fileTypeDefinition == null || profile == null)
            {
                return;
            }
            var information = fileTypeDefinition.FileTypeInformation;
            if (!string.IsNullOrEmpty(profile.FileTypeDefinitionId))
            {
                information.FileTypeDefinitionId = new FileTypeDefinitionId(profile.FileTypeDefinitionId);
            }
            if (profile.FileTypeName != null)
            {
                information.FileTypeName = new LocalizableString(profile.FileTypeName);
            }
            if (profile.FileTypeDocumentName != null)
            {
                information.FileTypeDocumentName = new LocalizableString(profile.FileTypeDocumentName);
            }
            if (profile.FileTypeDocumentsName != null)
            {
                information.FileTypeDocumentsName = new LocalizableString(profile.FileTypeDocumentsName);
            }
            if (profile.Description != null)
            {
                information.Description = new LocalizableString(profile.Description);
            }
            if (profile.FileDialogWildcardExpression != null)
            {
                information.FileDialogWildcardExpression = profile.FileDialogWildcardExpression;
            }
            if (profile.Expression != null)
            {
                information.Expression = profile.Expression;
            }
            if (!string.IsNullOrEmpty(profile.IconContent))
            {
                information.Icon = IconDescriptor.FromContent(profile.IconContent);
            }
            fileTypeDefinition.CustomizationLevel = profile.IsStandardCustomization
                ? FileTypeDefinitionCustomizationLevel.CustomizedStandard
                : fileTypeDefinition.CustomizationLevel;
        }
    }
}
