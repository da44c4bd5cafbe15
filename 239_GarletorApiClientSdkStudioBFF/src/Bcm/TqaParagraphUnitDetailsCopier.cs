/*
 * Gives the feedback containers in a target paragraph unit the ids of matching containers in a
 * source paragraph unit. ProcessTqasInParagraphUnit collects the feedback of both units with
 * TqaCollector, then CopyTqaDetails pairs them with TqaComparer, which ignores Id, and overwrites
 * each matched target's Id.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.ApiClientSdk.StudioBFF.Bcm
{
    public class TqaParagraphUnitDetailsCopier
    {
        private readonly ParagraphUnit _sourceDocumentParagraphUnit;
        private readonly ParagraphUnit _targetDocumentParagraphUnit;

        public TqaParagraphUnitDetailsCopier(ParagraphUnit sourceDocumentParagraphUnit, ParagraphUnit targetDocumentParagraphUnit)
        {
            _sourceDocumentParagraphUnit = sourceDocumentParagraphUnit;
            _targetDocumentParagraphUnit = targetDocumentParagraphUnit;
        }

        public void ProcessTqasInParagraphUnit()
        {
            var sourceTqaCollector = new TqaCollector(_sourceDocumentParagraphUnit);
            var targetTqaCollector = new TqaCollector(_targetDocumentParagraphUnit);
            sourceTqaCollector.Collect();
            targetTqaCollector.Collect();
            CopyTqaDetails(sourceTqaCollector.FeedbackContainers, targetTqaCollector.FeedbackContainers);
        }

        /// <summary>
        /// Compares the TQA containers in source and target document to find the corresponding TQA container for the transmitted document
        /// </summary>
        /// <param name="sourceParagraphUnitTqas">source TQA</param>
        /// <param name="targetParagraphUnitTqas">target TQA</param>
        public void CopyTqaDetails(List<FeedbackContainer> sourceParagraphUnitTqas,
            List<FeedbackContainer> targetParagraphUnitTqas)
        {
            var tqaComparer = new TqaComparer();
            foreach (var sourceTqa in sourceParagraphUnitTqas)
            {
                // The first equal target wins, and a target stays eligible after it has been
                // matched: if source containers with ids 1 and 2 both equal target T, T is set to
                // 1 and then to 2, ending with id 2. Unmatched source containers are skipped, and
                // unmatched targets keep their ids.
                var selectedTqaContainer =
                    targetParagraphUnitTqas.FirstOrDefault(t => tqaComparer.Equals(t, sourceTqa));
                if (selectedTqaContainer != null)
                {
                    selectedTqaContainer.Id = sourceTqa.Id;
                }
            }
        }
    }
}
