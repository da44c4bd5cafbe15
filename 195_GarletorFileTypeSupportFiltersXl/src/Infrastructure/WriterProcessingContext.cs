using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    /// <summary>
    /// State of the writer while it reads the original file again: the paragraph units the
    /// bilingual content gave, the one of the trans-unit being written, and where in it the writer
    /// is. The writer consumers share one instance.
    /// </summary>
    internal class WriterProcessingContext
    {
        private readonly Queue<IParagraphUnit> _paragraphUnits = new Queue<IParagraphUnit>();

        public WriterProcessingContext()
        {
            CurrentSubParagraphUnits = new List<IParagraphUnit>();
            TargetComments = new List<ICommentMarker>();
        }

        /// <summary>
        /// The sub paragraph units of the current trans-unit (the content of its sub elements), in
        /// the order the parser gave them.
        /// </summary>
        public List<IParagraphUnit> CurrentSubParagraphUnits { get; private set; }

        /// <summary>
        /// The comment markers found while the target was written; they are written as notes on
        /// the target.
        /// </summary>
        public List<ICommentMarker> TargetComments { get; private set; }

        public IParagraphUnit CurrentParagraphUnit { get; set; }

        public bool IsProcessingTransUnit { get; set; }

        public bool IsProcessingSource { get; set; }

        public bool IsProcessingSegSource { get; set; }

        public bool IsProcessingTarget { get; set; }

        /// <summary>
        /// Set while the content of a CDATA tag pair is written, so its text goes out unescaped.
        /// </summary>
        public bool IsProcessingCData { get; set; }

        /// <summary>
        /// The depth of the seg-source or target element whose original content is replaced by the
        /// paragraph unit's; -1 when none is.
        /// </summary>
        public int ReplacedElementDepth { get; set; } = -1;

        public bool SegSourceElementExists { get; set; }

        public bool TargetElementExists { get; set; }

        /// <summary>
        /// Set when the current paragraph unit is written in segments: the original had a seg-source
        /// or the source now holds more than one segment.
        /// </summary>
        public bool SourceIsSegmented { get; set; }

        public Language TargetLanguage { get; set; }

        public Encoding TargetEncoding { get; set; }

        public bool OverwriteTargetLanguage { get; set; }

        public bool ShouldUpdateTranslationState { get; set; }

        /// <summary>
        /// The state the current target is written with, as the name of its XliffStatus value; null
        /// when the state is left as it is.
        /// </summary>
        public string SegmentConfirmationLevel { get; set; }

        public string CurrentConfirmationLevel { get; set; }

        /// <summary>
        /// The mapping the state of each target is written by.
        /// </summary>
        public SegmentStatusSettings SegmentStatusSettings { get; set; }

        public bool IsTranslatedStatusAttribute { get; set; }

        public bool IsInsideReplacedElement(int depth)
        {
            return ReplacedElementDepth >= 0 && depth > ReplacedElementDepth;
        }

        public void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Enqueue(paragraphUnit);
        }

        /// <summary>
        /// Takes the paragraph unit of the next trans-unit with the sub paragraph units that follow
        /// it, and makes them current. Throws when the bilingual content has fewer units than the
        /// original has trans-units.
        /// </summary>
        public void TakeNextParagraphUnit()
        {
            if (_paragraphUnits.Count == 0)
            {
                throw new InvalidOperationException("The bilingual content has no paragraph unit for this trans-unit.");
            }

            CurrentParagraphUnit = _paragraphUnits.Dequeue();
            CurrentSubParagraphUnits = new List<IParagraphUnit>();
            TargetComments = new List<ICommentMarker>();
            var subParagraphsCount = ContextMetadata("subParagraphsCount");
            if (int.TryParse(subParagraphsCount, out var count))
            {
                for (var i = 0; i < count && _paragraphUnits.Count > 0; i++)
                {
                    CurrentSubParagraphUnits.Add(_paragraphUnits.Dequeue());
                }
            }

            SegSourceElementExists = ContextMetadataIsTrue("segSourceExists");
            TargetElementExists = ContextMetadataIsTrue("targetExistsIncludingEmpty");
            var sourceSegments = CurrentParagraphUnit.Source.AllSubItems.OfType<ISegment>().Count();
            SourceIsSegmented = sourceSegments > 0 && (SegSourceElementExists || sourceSegments > 1);

            // A target of segments at different levels is written with the state of the least
            // advanced one.
            var segmentPairs = CurrentParagraphUnit.SegmentPairs.ToList();
            SegmentConfirmationLevel = segmentPairs.Count > 0 && SegmentStatusSettings != null
                ? SegmentStatusSettings.GetXliffStatusMapping(segmentPairs.Min(pair => pair.Properties.ConfirmationLevel)).ToString()
                : null;
        }

        public void EndParagraphUnit()
        {
            CurrentParagraphUnit = null;
            CurrentSubParagraphUnits = new List<IParagraphUnit>();
            SegmentConfirmationLevel = null;
            CurrentConfirmationLevel = null;
            IsTranslatedStatusAttribute = false;
        }

        /// <summary>
        /// A value the parser kept on the first context of the current paragraph unit; null when it
        /// is not there.
        /// </summary>
        public string ContextMetadata(string key)
        {
            var contexts = CurrentParagraphUnit?.Properties.Contexts?.Contexts;
            if (contexts == null || contexts.Count == 0)
            {
                return null;
            }

            return contexts[0].GetMetaData(key);
        }

        public bool ContextMetadataIsTrue(string key)
        {
            return bool.TryParse(ContextMetadata(key), out var value) && value;
        }
    }
}
