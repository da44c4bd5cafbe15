using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships
{
    /// <summary>
    /// Represents a <a href="http://schemas.openxmlformats.org/package/2006/relationships">Relationship</a> element.
    /// </summary>
    internal class Relationship
    {
        /// <summary>
        /// Gets or sets the "ID" of the "Relationship" element, from the ".rels" documents;
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the "Type" of the "Relationship" element, from the ".rels" documents;
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the "Target" of the "Relationship" element, from the ".rels" documents;
        /// </summary>
        public string Target { get; set; }

        /// <summary>
        /// Gets or sets the "Target" of the "Relationship" element, from the ".rels" documents, with all the
        /// URL entities escaped in paths. For example, the "Target" might be "/word/media/"Farenheit 451.jpg", but this
        /// property would be "/word/media/%22Farenheit 451.jpg%22";
        /// </summary>
        public string TargetWithUrlEscapes { get; set; }

        /// <summary>
        /// Gets or sets the "TargetMode" of the "Relationship" element, from the ".rels" documents;
        /// </summary>
        public string TargetMode { get; set; }

        /// <summary>
        /// Gets or sets the full path of the "Target" for the current <see cref="Relationship"/>;
        /// </summary>
        public string FullTargetPath { get; set; }
    }

    /// <summary>
    /// A container of "Relationship" elements.
    /// </summary>
    internal class Relationships
    {
        #region Variables

        /// <summary>
        /// Keeps insertion order and allows duplicate ids, which is why the lookups take the first
        /// match.
        /// </summary>
        private readonly List<Relationship> _relationships;

        #endregion

        #region Constructors and destructors

        public Relationships()
        {
            _relationships = new List<Relationship>();
        }

        #endregion

        #region Public methods

        public void AddRelationship(Relationship relationship)
        {
            _relationships.Add(relationship);
        }

        public Relationship GetRelationship(string id)
        {
            // If ids repeat, the first one added wins. Returns null when no id matches.
            return _relationships.FirstOrDefault(r => r.Id == id);
        }

        public Relationship GetRelationship(params string[] types)
        {
            // Takes the first match in insertion order among all the given types, not in the order
            // the types are listed. Returns null when none match.
            return OfTypes(types).FirstOrDefault();
        }

        public bool HasRelationShip(string id)
        {
            return _relationships.Any(r => r.Id == id);
        }

        public IEnumerable<Relationship> OfTypes(params string[] types)
        {
            // Evaluated lazily, so relationships added before enumeration are included. Type
            // strings must match exactly.
            return _relationships.Where(r => types.Contains(r.Type));
        }

        public IEnumerable<Relationship> EnumerateRelationships()
        {
            // Hands out the stored list itself, not a copy, so later additions show through.
            return _relationships;
        }

        #endregion
    }

    /// <summary>
    /// Maps each ".rels" file path to the relationships parsed from it.
    /// </summary>
    internal class RelationshipsContext
    {
        #region Variables

        private readonly Dictionary<string, Relationships> _relationshipsInFiles;

        #endregion

        #region Constructors and destructors

        public RelationshipsContext()
        {
            _relationshipsInFiles = new Dictionary<string, Relationships>();
        }

        #endregion

        #region Public methods

        public void StoreRelationshipsForFile(string relsFilePath, Relationships relationships)
        {
            // The indexer overwrites any earlier entry for the same path. Keys use the default
            // ordinal comparer, so paths differing only in case or separator are separate entries.
            _relationshipsInFiles[relsFilePath] = relationships;
        }

        public bool TryGetRelationshipsForFile(string relsFilePath, out Relationships relationships)
        {
            return _relationshipsInFiles.TryGetValue(relsFilePath, out relationships);
        }

        #endregion
    }

    /// <summary>
    /// Utility methods for working with Open XML relationships files.
    /// </summary>
    internal static class RelationshipsUtils
    {
        /// <summary>
        /// Determined the expected path of a document's ".rels" file, given the document's path.
        /// </summary>
        /// <param name="filePath">The path of the target document.</param>
        /// <returns>The *expected* relationship file path. Some documents might not have relationships and thus
        /// a relationship file.</returns>
        public static string DetermineRelationshipFilePath(string filePath)
        {
            // Example: "word\document.xml" gives name "document.xml" and folder "word", so the
            // result is "word\_rels\document.xml.rels". The separator is the platform's, so the
            // key must be built the same way wherever relationships are stored or looked up.
            string targetFileName = System.IO.Path.GetFileName(filePath);
            string targetParentFolder = System.IO.Path.GetDirectoryName(filePath);

            string relsFileFolder = System.IO.Path.Combine(targetParentFolder, "_rels");
            string relsFileName = targetFileName + ".rels";

            return System.IO.Path.Combine(relsFileFolder, relsFileName);
        }

        /// <summary>
        /// Compute the path of the top-most relationship file in an Open XML archive.
        /// </summary>
        /// <param name="archiveFolderPath">The path of the Office document parsed into an archive (that
        /// is, a folder and its contents).</param>
        /// <returns>The expected path of said relationship file.</returns>
        public static string DetermineTopLevelRelationshipFilePath(string archiveFolderPath)
        {
            // The package-level relationships file has no source name of its own, so it is
            // "_rels\.rels" directly under the archive folder.
            string relsFileFolder = System.IO.Path.Combine(archiveFolderPath, "_rels");
            return System.IO.Path.Combine(relsFileFolder, ".rels");
        }
    }
}
