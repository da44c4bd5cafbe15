using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context
{
    /// <summary>
    /// The relationships read from the .rels files of the package parts being parsed, by file and
    /// id. Parts are parsed one inside another (a header inside the document, a diagram inside
    /// either), so the part being parsed is a stack: SetCurrentParsedFile and
    /// ResetToPreviousParsedFileName come in pairs. Names are those of the relationships files,
    /// relative to the folder of the part ("document.xml.rels").
    /// </summary>
    internal class RelationshipParserContext
    {
        private const string RelationshipsFileExtension = ".rels";

        private readonly Dictionary<string, Dictionary<string, Relationship>> _relationshipsByFile =
            new Dictionary<string, Dictionary<string, Relationship>>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> _processedFiles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly Stack<string> _parsedFiles = new Stack<string>();

        /// <summary>
        /// The relationships file of the part being parsed; null before any part.
        /// </summary>
        public virtual string CurrentParsedRelationshipFileName => _parsedFiles.Count == 0 ? null : _parsedFiles.Peek();

        public virtual string CurrentParsedFileName => CurrentParsedRelationshipFileName;

        public virtual bool RelationshipsAreProcessedForCurrentParsedFile =>
            CurrentParsedRelationshipFileName != null && _processedFiles.Contains(CurrentParsedRelationshipFileName);

        /// <summary>
        /// The part ("document.xml") or its relationships file ("document.xml.rels").
        /// </summary>
        public virtual void SetCurrentParsedFile(string fileName)
        {
            _parsedFiles.Push(fileName.EndsWith(RelationshipsFileExtension, StringComparison.OrdinalIgnoreCase) ? fileName : fileName + RelationshipsFileExtension);
        }

        public virtual void ResetToPreviousParsedFileName()
        {
            if (_parsedFiles.Count > 0)
            {
                _parsedFiles.Pop();
            }
        }

        public virtual void AddCurrentParsedFileToProcessedFiles()
        {
            if (CurrentParsedRelationshipFileName != null)
            {
                _processedFiles.Add(CurrentParsedRelationshipFileName);
            }
        }

        /// <summary>
        /// A relationship with an id already read for the file replaces the earlier one.
        /// </summary>
        public virtual void AddRelationship(Relationship relationship)
        {
            var fileName = CurrentParsedRelationshipFileName ?? string.Empty;
            if (!_relationshipsByFile.TryGetValue(fileName, out var relationships))
            {
                relationships = new Dictionary<string, Relationship>(StringComparer.Ordinal);
                _relationshipsByFile.Add(fileName, relationships);
            }

            relationships[relationship.Id] = relationship;
        }

        /// <summary>
        /// The relationship of the part being parsed; null when it has none with the id.
        /// </summary>
        public virtual Relationship GetRelationship(string relationshipId)
        {
            return GetRelationship(relationshipId, CurrentParsedRelationshipFileName);
        }

        /// <summary>
        /// The relationship read from the given relationships file; null when there is none.
        /// </summary>
        public virtual Relationship GetRelationship(string relationshipId, string relationshipFileName)
        {
            if (relationshipId == null || relationshipFileName == null)
            {
                return null;
            }

            if (!relationshipFileName.EndsWith(RelationshipsFileExtension, StringComparison.OrdinalIgnoreCase))
            {
                relationshipFileName += RelationshipsFileExtension;
            }

            return _relationshipsByFile.TryGetValue(relationshipFileName, out var relationships) &&
                   relationships.TryGetValue(relationshipId, out var relationship)
                ? relationship
                : null;
        }

        public virtual string GetValueForRelationshipId(string relationshipId)
        {
            return GetRelationship(relationshipId)?.Target;
        }

        public virtual string GetValueForRelationshipId(string relationshipId, string relationshipFileName)
        {
            return GetRelationship(relationshipId, relationshipFileName)?.Target;
        }
    }
}
