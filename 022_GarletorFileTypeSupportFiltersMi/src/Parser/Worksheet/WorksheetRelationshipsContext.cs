/*
 * Keeps relationships grouped by worksheet id so that later parsing can look them up by
 * relationship id or by type. Storing creates a worksheet's collection on first use. Both lookups
 * return null or an empty sequence when nothing was ever stored for that worksheet.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
    internal class WorksheetRelationshipsContext
    {
        /// <summary>
        /// An entry appears only after the first relationship for that worksheet id is stored.
        /// </summary>
        private readonly Dictionary<uint, Relationships> _worksheetRelationships;

        public WorksheetRelationshipsContext()
        {
            _worksheetRelationships = new Dictionary<uint, Relationships>();
        }

        public void StoreRelationship(uint worksheetId, Relationship relationship)
        {
            // Created lazily, so worksheets need no registration before relationships are stored.
            if (!_worksheetRelationships.TryGetValue(worksheetId, out Relationships relationships))
            {
                relationships = new Relationships();
                _worksheetRelationships[worksheetId] = relationships;
            }
            
            relationships.AddRelationship(relationship);
        }

        public Relationship GetRelationship(uint worksheetId, string relationshipId)
        {
            if (!_worksheetRelationships.TryGetValue(worksheetId, out Relationships relationships))
            {
                return null;
            }

            return relationships.GetRelationship(relationshipId);
        }

        public IEnumerable<Relationship> GetRelationshipsByType(uint worksheetId, string type)
        {
            if (!_worksheetRelationships.TryGetValue(worksheetId, out Relationships relationships))
            {
                return Enumerable.Empty<Relationship>();
            }

            // The single type is wrapped in an array because OfTypes takes a set of types.
            return relationships.OfTypes(new[] { type });
        }
    }
}
