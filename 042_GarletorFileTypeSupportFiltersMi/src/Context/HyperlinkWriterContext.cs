using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Helpers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    /// <summary>
    /// The translated hyperlink addresses, by the package part whose relationships hold the
    /// hyperlinks, and the relationships file being written.
    /// </summary>
    internal class HyperlinkWriterContext
    {
        private const string HyperlinkFileKey = "HyperlinkFile";

        private readonly Dictionary<string, List<IParagraphUnit>> _targetParagraphUnits =
            new Dictionary<string, List<IParagraphUnit>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The relationships file being written, relative to the package root.
        /// </summary>
        public virtual string CurrentProcessedFile { get; set; }

        /// <summary>
        /// A unit that names no part belongs to the main document part.
        /// </summary>
        public virtual void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            var part = paragraphUnit.Properties.Contexts == null ? null : paragraphUnit.GetDefaultContextMetadata(HyperlinkFileKey);
            var relationshipFile = RelationshipFileOf(string.IsNullOrEmpty(part) ? "word/document.xml" : part);
            if (!_targetParagraphUnits.TryGetValue(relationshipFile, out var paragraphUnits))
            {
                paragraphUnits = new List<IParagraphUnit>();
                _targetParagraphUnits.Add(relationshipFile, paragraphUnits);
            }

            paragraphUnits.Add(paragraphUnit);
        }

        public virtual IEnumerable<string> GetRelationshipFiles()
        {
            return _targetParagraphUnits.Keys.ToList();
        }

        public virtual bool TargetParagraphUnitsExistForFile(string relationshipFile)
        {
            return relationshipFile != null && _targetParagraphUnits.ContainsKey(FileHelper.GetNormalizedPath(relationshipFile, true));
        }

        public virtual List<IParagraphUnit> GetTargetParagraphUnitsForFile(string relationshipFile)
        {
            return relationshipFile != null && _targetParagraphUnits.TryGetValue(FileHelper.GetNormalizedPath(relationshipFile, true), out var paragraphUnits)
                ? paragraphUnits
                : new List<IParagraphUnit>();
        }

        /// <summary>
        /// "word/_rels/document.xml.rels" for "word/document.xml".
        /// </summary>
        /// <summary>
        /// The hyperlink sub-paragraph with the id, of whichever part; null when there is none.
        /// </summary>
        public virtual IParagraphUnit GetParagraphUnit(string paragraphUnitId)
        {
            return _targetParagraphUnits.Values.SelectMany(paragraphUnits => paragraphUnits)
                .FirstOrDefault(paragraphUnit => paragraphUnit.Properties.ParagraphUnitId.Id == paragraphUnitId);
        }

        /// <summary>
        /// The tooltip paragraphs of the hyperlink of a diagram point, by the diagram's data model
        /// part and the point's id.
        /// </summary>
        public virtual IEnumerable<IParagraphUnit> GetTooltipParagraphGroupedByFileNameAndDiagramPointId(string dataModelFileName, string diagramPointId)
        {
            return _targetParagraphUnits.Values.SelectMany(paragraphUnits => paragraphUnits)
                .Where(paragraphUnit => paragraphUnit.Properties.Contexts != null
                                        && paragraphUnit.GetDefaultContextMetadata(DrawingMLConstants.DataModelFileMetaKey) == dataModelFileName
                                        && paragraphUnit.GetDefaultContextMetadata("DiagramPointId") == diagramPointId)
                .ToList();
        }

        private static string RelationshipFileOf(string part)
        {
            var normalizedPart = FileHelper.GetNormalizedPath(part, true);
            var separator = normalizedPart.LastIndexOf('/');
            var folder = separator < 0 ? string.Empty : normalizedPart.Substring(0, separator + 1);
            var name = separator < 0 ? normalizedPart : normalizedPart.Substring(separator + 1);
            return folder + "_rels/" + name + ".rels";
        }
    }
}
