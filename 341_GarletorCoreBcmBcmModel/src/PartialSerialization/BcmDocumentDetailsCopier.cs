using System.Collections.Generic;
using System.Linq;

namespace Garletor.Core.Bcm.BcmModel.PartialSerialization
{
    /// <summary>
    /// Keeps what a document made again from a file (e.g. from the bilingual file a user translated) lost of the document it
    /// was first made from: the ids, contexts and comments of its paragraph units and the data of its files, so that the
    /// new document names the same elements as the first.
    /// </summary>
    public static class BcmDocumentDetailsCopier
    {
        /// <summary>
        /// Copies onto each file of <paramref name="newDocument"/> (paired with the original's by place) what the new file
        /// lacks of the original's data (type, names, encodings, metadata, dependency files, context and structure
        /// definitions), and onto each of its paragraph units the id of the original's unit at the same place where no
        /// original unit has its id and the two have the same source text, then what it lacks of that unit's details
        /// (structure, contexts, comments, metadata).
        /// </summary>
        public static void CheckAndCopyDetails(IPartialBcmSerializer originalDocument, IPartialBcmSerializer newDocument)
        {
            IReadOnlyList<string> originalFileIds = originalDocument.GetFileIds();
            IReadOnlyList<string> newFileIds = newDocument.GetFileIds();
            for (int index = 0; index < newFileIds.Count && index < originalFileIds.Count; index++)
            {
                using (IPartialFileSerializer originalFile = originalDocument.GetFileSerializer(originalFileIds[index]))
                using (IPartialFileSerializer newFile = newDocument.GetFileSerializer(newFileIds[index]))
                {
                    CopyFileData(originalFile, newFile);
                    CopyParagraphUnitDetails(originalFile, newFile);
                }
            }
        }

        private static void CopyFileData(IPartialFileSerializer originalFile, IPartialFileSerializer newFile)
        {
            File original = originalFile.GetFileWithoutParagraphUnits();
            File updated = newFile.GetFileWithoutParagraphUnits();
            updated.FileTypeDefinitionId = string.IsNullOrEmpty(updated.FileTypeDefinitionId) ? original.FileTypeDefinitionId : updated.FileTypeDefinitionId;
            updated.OriginalFileName = string.IsNullOrEmpty(updated.OriginalFileName) ? original.OriginalFileName : updated.OriginalFileName;
            updated.OriginalEncoding = updated.OriginalEncoding ?? original.OriginalEncoding;
            updated.PreferredTargetEncoding = updated.PreferredTargetEncoding ?? original.PreferredTargetEncoding;
            foreach (KeyValuePair<string, string> entry in original.Metadata.Where(e => !updated.ContainsMetadata(e.Key)))
            {
                updated.SetMetadata(entry.Key, entry.Value);
            }
            if (updated.DependencyFiles == null || updated.DependencyFiles.Count == 0)
            {
                updated.DependencyFiles = original.DependencyFiles;
            }
            foreach (var definition in original.Skeleton.ContextDefinitions.Where(d => updated.Skeleton.ContextDefinitions.GetById(d.Id) == null))
            {
                updated.Skeleton.ContextDefinitions.Add(definition);
            }
            foreach (var definition in original.Skeleton.StructureTagDefinitions.Where(d => updated.Skeleton.StructureTagDefinitions.GetById(d.Id) == null))
            {
                updated.Skeleton.StructureTagDefinitions.Add(definition);
            }
            foreach (var definition in original.Skeleton.CommentDefinitions.Where(d => updated.Skeleton.CommentDefinitions.GetById(d.Id) == null))
            {
                updated.Skeleton.CommentDefinitions.Add(definition);
            }
            newFile.UpdateFileDataWithoutParagraphUnits(updated);
        }

        private static void CopyParagraphUnitDetails(IPartialFileSerializer originalFile, IPartialFileSerializer newFile)
        {
            List<ParagraphUnit> originalUnits = originalFile.GetAllParagraphUnits().ToList();
            var originalById = originalUnits.Where(u => u.Id != null).GroupBy(u => u.Id).ToDictionary(g => g.Key, g => g.First());
            List<ParagraphUnit> newUnits = newFile.GetAllParagraphUnits().ToList();
            for (int index = 0; index < newUnits.Count; index++)
            {
                ParagraphUnit unit = newUnits[index];
                if (unit.Id == null || !originalById.TryGetValue(unit.Id, out ParagraphUnit original))
                {
                    original = index < originalUnits.Count && SameSource(originalUnits[index], unit) ? originalUnits[index] : null;
                    if (original == null)
                    {
                        continue;
                    }
                    unit.Id = original.Id;
                }

                unit.IsStructure = unit.IsStructure || original.IsStructure;
                unit.StructureContextId = unit.StructureContextId ?? original.StructureContextId;
                if (unit.ContextList == null || unit.ContextList.Count == 0)
                {
                    unit.ContextList = original.ContextList?.ToList();
                }
                if (unit.CommentDefinitionIds == null || unit.CommentDefinitionIds.Count == 0)
                {
                    unit.CommentDefinitionIds = original.CommentDefinitionIds?.ToList();
                }
                foreach (KeyValuePair<string, string> entry in original.Metadata.Where(e => !unit.ContainsMetadata(e.Key)))
                {
                    unit.SetMetadata(entry.Key, entry.Value);
                }
                newFile.UpdateParagraphUnit(unit);
            }
        }

        private static bool SameSource(ParagraphUnit first, ParagraphUnit second)
        {
            return string.Equals(first.Source?.ToString(), second.Source?.ToString(), System.StringComparison.Ordinal);
        }
    }
}
