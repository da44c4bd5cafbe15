/*
 * Represents one source/target sentence pair in a bilingual Word document and converts it in both
 * directions. Built from a framework segment pair, it copies translation-origin metadata and the
 * match percent, wraps both segments in Sentence objects, and collects the plain text that follows
 * the target segment up to the next segment. Going back to Word, GenerateElements emits a start
 * mark, the hidden source runs, a middle mark carrying the match value, the target runs, a close
 * mark and an optional run for the collected text. CreateSegmentPairProperties rebuilds framework
 * properties from the same stored values.
 */
using System;
using System.Collections.Generic;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;

using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.BilingualWorkbench.Common;


namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Entities
{
    public class SentencePair : MetaDataContainer, ISentencePair
    {
        Sentence source;
        Sentence target;

        #region ISentencePair Members

        public Sentence Source
        {
            get { return source; }
            set
            {
                source = value;
                // Links the sentence back to this pair; a null value throws here, so the setter
                // needs a non-null sentence.
                source.SentencePair = this;
            }
        }

        public Sentence Target
        {
            get { return target; }
            set
            {
                target = value;
                target.SentencePair = this;
            }
        }

        public ISegmentedParagraph SegmentedParagraph { get; set; }

        public byte MatchValue { get; set; }

        public string ExternalText
        {
            get { return GetMetaData("ExternalText"); }
            set { SetMetaData("ExternalText", value); }
        }

        public string ExternalElementStartPath
        {
            get
            {
                return GetMetaData("ExternalTextRunStart") ?? null;
            }
            set 
            { 
                // Holds the path of the run whose formatting the external text run copies in
                // GetExternalTextRun; it is stored under a key that differs from the property
                // name.
                SetMetaData("ExternalTextRunStart", value);
            }
        }

        #endregion

        internal SentencePair(ISegmentedParagraph parent)
        {
            this.SegmentedParagraph = parent;
        }

        internal SentencePair(ISegmentedParagraph parent, Sentence source, Sentence target)
            : this(parent)
        {
            this.Source = source;
            this.Target = target;
        }

        internal SentencePair(ISegmentedParagraph parent, ISegmentPair segmentPair)
            : this(parent)
        {
            // Without a translation origin no metadata is copied and MatchValue stays 0, which
            // GetConfirmationLevel later turns into Draft.
            if (null != segmentPair.Properties.TranslationOrigin)
            {
                CopyMetaDataFrom(segmentPair.Properties.TranslationOrigin);

                MatchValue = segmentPair.Properties.TranslationOrigin.MatchPercent;
            }

            Source = new Sentence(segmentPair.Source, true);

            Target = new Sentence(segmentPair.Target, false);

            // The text is read from the target segment's paragraph, not the source's.
            ExternalText = GetSegmentExternalText(segmentPair.Target);
        }

        public ISegmentPairProperties CreateSegmentPairProperties(IBilingualWordParser parser)
        {
            ISegmentPairProperties properties = parser.ItemFactory.CreateSegmentPairProperties();
            properties.TranslationOrigin = parser.ItemFactory.CreateTranslationOrigin();
            properties.TranslationOrigin.OriginType = "tm";
            properties.TranslationOrigin.MatchPercent = MatchValue;
            properties.ConfirmationLevel = GetConfirmationLevel();


            CopyMetaDataTo(properties.TranslationOrigin);

            return properties;
        }

        public IList<OpenXmlElement> GenerateElements(Paragraph paragraph)
        {
            List<OpenXmlElement> pairElements = new List<OpenXmlElement>();

            //Source element
            pairElements.Add(OpenXmHelper.CreateStartMarkRun("0"));
            // Source runs are marked vanished so that only the target text shows in Word.
            foreach (OpenXmlElement run in Source.GenerateRuns(paragraph))
            {
                OpenXmHelper.SetVanished(run);
                pairElements.Add(run);
            }
            // The middle mark separates source from target and records the match value.
            pairElements.Add(OpenXmHelper.CreateMiddleMarkRun(MatchValue));
            pairElements.AddRange(Target.GenerateRuns(paragraph));
            pairElements.Add(OpenXmHelper.CreateCloseMarkRun("0"));
            //External text element
            Run run1=GetExternalTextRun(paragraph);
            // The run is null when there is no external text, so nothing extra is appended.
            if (run1!=null)
            {
                pairElements.Add(run1);
            }

            return pairElements;
        }


        private ConfirmationLevel GetConfirmationLevel()
        {
            // Only an exact 100 counts as Translated; for example, 99 or 0 gives Draft.
            if (MatchValue == 100)
            {
                return ConfirmationLevel.Translated;
            }
            else
            {
                return ConfirmationLevel.Draft;
            }

        }

        private string GetSegmentExternalText(ISegment segment)
        {
            IParagraph segmentParent = segment.ParentParagraph;
            string externalText = string.Empty;
            // Walks the siblings after the segment and stops at the first segment. Text items are
            // appended and other items are skipped. For a paragraph [seg, text, seg, text "a",
            // other, text "b", seg] with the segment at index 2, it reads index 3 "a", skips index
            // 4, reads index 5 "b", stops at index 6 and returns "ab".
            for (int i = segment.IndexInParent + 1; i < segmentParent.Count; i++)
            {
                ISegment nextSegment = (segmentParent[i] as ISegment);
                if (null != nextSegment)
                {
                    break;
                }
                else
                {
                    IText text = (segmentParent[i] as IText);
                    if (null != text)
                    {
                        externalText += text.Properties.Text;
                    }
                }
            }

            return externalText;
        }

        private Run GetExternalTextRun(Paragraph paragraph)
        {
            String externalText = ExternalText;
            if (!String.IsNullOrEmpty(externalText))
            {
                Run run = OpenXmHelper.CreateRun(null, null);

                string runRunStart = ExternalElementStartPath;
                if (!String.IsNullOrEmpty(runRunStart))
                {
                    // Formatting is copied only when the path resolves to a Run that has
                    // properties; otherwise the new run keeps the defaults from CreateRun.
                    Run sourceRun = OpenXmHelper.GetElementAt(paragraph, runRunStart) as Run;
                    if (null != sourceRun && sourceRun.RunProperties != null)
                    {
                        // The properties are cloned because an OpenXML element can belong to only
                        // one parent, so the existing run keeps its own properties.
                        run.RunProperties = sourceRun.RunProperties.Clone() as RunProperties;
                    }
                }
                TextUnit unit=new TextUnit(externalText);
                IEnumerable<OpenXmlElement> externalTextElements=unit.ToOpenXmlElements<Text>();
                run.Append(externalTextElements);
                return run;
            }
            return null;
        }
    }
}
