/*
 * Finds where the core, extended and custom document property parts sit inside an extracted
 * package and stores their relative paths on the shared DocumentPropertiesWriterContext. LoadPaths
 * reads the package's top-level relationships once through RelationshipsFileProcessor. Each Load
 * method then looks up one relationship by its accepted type URIs and copies that relationship's
 * Target. When a relationship is absent, its context path is left untouched, so any earlier value
 * stays. LoadPaths must run before anything reads these paths from the context.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.DocumentProperties;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Archive
{
    internal class ArchivePartPathsIdentifierWriter
    {
        /// <summary>
        /// Relationship type URIs accepted for the core properties part, handed to GetRelationship
        /// as an array.
        /// </summary>
        private static readonly IReadOnlyCollection<string> CorePropertiesRelationshipTypes = new[]
        {
            "http://schemas.openxmlformats.org/package/2006/relationships/metadata/core-properties",
            "http://schemas.openxmlformats.org/package/2006/relationships/metadata/core-properties"
        };

        /// <summary>
        /// Lists the 2006 schemas.openxmlformats.org URI and the purl.oclc.org URI, so a package
        /// written with either form yields the extended properties path.
        /// </summary>
        private static readonly IReadOnlyCollection<string> ExtendedPropertiesRelationshipTypes = new[]
        {
            "http://schemas.openxmlformats.org/officeDocument/2006/relationships/extended-properties",
            "http://purl.oclc.org/ooxml/officeDocument/relationships/extendedProperties"
        };

        /// <summary>
        /// Uses the same two URI forms as the extended list, here for the custom properties part.
        /// </summary>
        private static readonly IReadOnlyCollection<string> CustomPropertiesRelationshipTypes = new[]
        {
            "http://schemas.openxmlformats.org/officeDocument/2006/relationships/custom-properties",
            "http://purl.oclc.org/ooxml/officeDocument/relationships/customProperties"
        };

        private readonly DocumentPropertiesWriterContext _documentPropertiesWriterContext;
        private readonly RelationshipsFileProcessor _relationshipsFileProcessor;

        public ArchivePartPathsIdentifierWriter(
            DocumentPropertiesWriterContext documentPropertiesWriterContext,
            RelationshipsFileProcessor relationshipsFileProcessor)
        {
            _documentPropertiesWriterContext = documentPropertiesWriterContext;
            _relationshipsFileProcessor = relationshipsFileProcessor;
        }

        /// <summary>
        /// extractedArchivePath is the folder holding the unpacked package. The three lookups share
        /// one relationships result and each writes a separate context property, so their order
        /// doesn't change the outcome.
        /// </summary>
        public void LoadPaths(string extractedArchivePath)
        {
            var relationships = _relationshipsFileProcessor.ExtractTopLevelRelationships(extractedArchivePath);

            LoadCorePropertiesPath(relationships);
            LoadExtendedPropertiesPath(relationships);
            LoadCustomPropertiesPath(relationships);
        }

        private void LoadCorePropertiesPath(Relationships relationships)
        {
            var corePropertiesRelationship = relationships.GetRelationship(CorePropertiesRelationshipTypes.ToArray());
            if (corePropertiesRelationship != null)
            {
                // Target is stored unchanged as written in the relationship; the same pattern
                // repeats for extended and custom properties.
                _documentPropertiesWriterContext.CorePropertiesRelativeFilePath = corePropertiesRelationship.Target;
            }
        }

        private void LoadExtendedPropertiesPath(Relationships relationships)
        {
            var extendedPropertiesRelationship = relationships.GetRelationship(ExtendedPropertiesRelationshipTypes.ToArray());
            if (extendedPropertiesRelationship != null)
            {
                _documentPropertiesWriterContext.ExtendedPropertiesRelativeFilePath = extendedPropertiesRelationship.Target;
            }
        }

        private void LoadCustomPropertiesPath(Relationships relationships)
        {
            var customPropertyRelationship = relationships.GetRelationship(CustomPropertiesRelationshipTypes.ToArray());
            if (customPropertyRelationship != null)
            {
                _documentPropertiesWriterContext.CustomPropertiesRelativeFilePath = customPropertyRelationship.Target;
            }
        }
    }
}
