using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// How a file was converted to bilingual content, kept with the bilingual file so it can be converted back.
    /// </summary>
    public interface IPersistentFileConversionProperties : IMetaDataContainer, ICloneable
    {
        FileId FileId { get; set; }

        /// <summary>
        /// The file type definition the file was converted with.
        /// </summary>
        FileTypeDefinitionId FileTypeDefinitionId { get; set; }

        /// <summary>
        /// The file the parser read (the original, or the copy a pre-tweaker made of it).
        /// </summary>
        string InputFilePath { get; set; }

        /// <summary>
        /// The file the user added.
        /// </summary>
        string OriginalFilePath { get; set; }

        /// <summary>
        /// When the file was converted.
        /// </summary>
        DateTime CreationDate { get; set; }

        Codepage OriginalEncoding { get; set; }

        Codepage PreferredTargetEncoding { get; set; }

        Language SourceLanguage { get; set; }

        Language TargetLanguage { get; set; }

        /// <summary>
        /// What the sniffer found about the file.
        /// </summary>
        SniffInfo FileSnifferInfo { get; set; }

        IList<IDependencyFileProperties> DependencyFiles { get; }

        void AddDependencyFile(IDependencyFileProperties dependencyFile);

        void RemoveDependencyFile(IDependencyFileProperties dependencyFile);

        /// <summary>
        /// Stores a value that a file type component keeps for the other components (same store as the metadata).
        /// </summary>
        void StoreValue(string key, string value);

        string GetValue(string key);

        bool HasValue(string key);
    }
}
