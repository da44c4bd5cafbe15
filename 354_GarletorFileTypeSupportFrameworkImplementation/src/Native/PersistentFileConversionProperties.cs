/*
 * Records how one file was converted: its ids, paths, encodings, languages, sniffing result and
 * the files it depends on. Component values are kept as metadata in the base container. A clone
 * gets a dependency list and sniff result separate from this object's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// How a file was converted to bilingual content. Values the components store are kept with the metadata.
    /// A new file gets an id of its own.
    /// </summary>
    [Serializable]
    public class PersistentFileConversionProperties : MetaDataContainer, IPersistentFileConversionProperties
    {
        private List<IDependencyFileProperties> _dependencyFiles = new List<IDependencyFileProperties>();

        public PersistentFileConversionProperties()
        {
            // Each object made here gets a new GUID string as its file id.
            FileId = new FileId(Guid.NewGuid().ToString());
        }

        public FileId FileId { get; set; }

        public FileTypeDefinitionId FileTypeDefinitionId { get; set; }

        public string InputFilePath { get; set; }

        public string OriginalFilePath { get; set; }

        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Both encodings start as a new Codepage rather than null.
        /// </summary>
        public Codepage OriginalEncoding { get; set; } = new Codepage();

        public Codepage PreferredTargetEncoding { get; set; } = new Codepage();

        public Language SourceLanguage { get; set; }

        public Language TargetLanguage { get; set; }

        public SniffInfo FileSnifferInfo { get; set; }

        /// <summary>
        /// Returns the list itself, so adds and removes made through it change this object.
        /// </summary>
        public IList<IDependencyFileProperties> DependencyFiles => _dependencyFiles;

        public void AddDependencyFile(IDependencyFileProperties dependencyFile)
        {
            // A null entry is refused with ArgumentNullException.
            _dependencyFiles.Add(dependencyFile ?? throw new ArgumentNullException(nameof(dependencyFile)));
        }

        /// <summary>
        /// Removes only the first entry equal to the argument; when there is none, nothing changes.
        /// </summary>
        public void RemoveDependencyFile(IDependencyFileProperties dependencyFile) => _dependencyFiles.Remove(dependencyFile);

        public void StoreValue(string key, string value) => SetMetaData(key, value);

        public string GetValue(string key) => GetMetaData(key);

        public bool HasValue(string key) => MetaDataContainsKey(key);

        public override object Clone()
        {
            var clone = (PersistentFileConversionProperties)base.Clone();
            // The list is rebuilt from clones of each entry, so editing the copy's list leaves
            // this one's alone.
            clone._dependencyFiles = _dependencyFiles.Select(d => (IDependencyFileProperties)d.Clone()).ToList();
            clone.FileSnifferInfo = (SniffInfo)FileSnifferInfo?.Clone();
            return clone;
        }
    }
}
