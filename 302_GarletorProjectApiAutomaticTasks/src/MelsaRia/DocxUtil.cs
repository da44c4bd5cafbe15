/*
 * Works directly on an Open XML Word document built for bilingual review. It can attach segment
 * hash data as a custom XML part, enable revision tracking, and give hidden segment-mark runs
 * their own character style with proofing switched off. It can also repair segment marks that Word
 * has split across several runs. FixBrokenSegmentMarks and AddNoProofAttributes only act on runs
 * that carry the Vanish property. FixBrokenSegmentMarks also needs those runs to carry the
 * SegmentMark style. Each method saves the part it changed, but closing the document is left to
 * the caller.
 */
namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;

    using DocumentFormat.OpenXml;
    using DocumentFormat.OpenXml.CustomXmlDataProperties;
    using DocumentFormat.OpenXml.Packaging;
    using DocumentFormat.OpenXml.Wordprocessing;

    using Color = DocumentFormat.OpenXml.Wordprocessing.Color;

    internal static class DocxUtil
    {
        /// <summary>
        /// Relationship id that links the custom XML part to its properties part.
        /// </summary>
        private const string HashPartId = "Rd3c4172d526e4b2384ade4b889302c76";

        /// <summary>
        /// Public so that other code can find the hash data store item by this id.
        /// </summary>
        public const string HashPartItemId = "{88E81A45-98C0-4D79-952A-E8203CE59AAC}";

        /// <summary>
        /// Used both as the style id and as the display name of the character style given to
        /// segment marks.
        /// </summary>
        private const string SegmentMarkStyleName = "SegmentMark";

        /// <summary>
        /// Open Word document
        /// </summary>
        /// <param name="filePath">Source file path</param>
        /// <param name="isEditable">is editable parameter</param>
        public static WordprocessingDocument OpenDocument(string filePath, bool isEditable)
        {
            // Passing false for isEditable opens the package read-only, so later Save calls in
            // this class need it opened editable.
            return WordprocessingDocument.Open(filePath, isEditable);
        }

        /// <summary>
        /// Add additional segment hash data to Word document
        /// </summary>
        /// <param name="document">Source Word document</param>
        /// <param name="segmentHashes">List of segment hash data as <see cref="SegmentHashes"/></param>
        /// <param name="projectName">Project name</param>
        /// <param name="bilingualFilePath">Source bilingual file path</param>
        /// <param name="language">Language for the segment hash data</param>
        public static void AddHashData(WordprocessingDocument document, SegmentHashes segmentHashes, string projectName, string bilingualFilePath, string language)
        {
            // Each call adds another custom XML part; nothing here checks for an earlier one.
            var part = document.MainDocumentPart.AddCustomXmlPart(CustomXmlPartType.CustomXml);

            var propertiesPart = part.AddNewPart<CustomXmlPropertiesPart>(HashPartId);
            // Tags the part's data store item with the fixed item id, so the hash data can be
            // found again by that id.
            propertiesPart.DataStoreItem = new DataStoreItem { ItemId = HashPartItemId };

            using (var stream = part.GetStream())
            using (var textWriter = new StreamWriter(stream))
            {
                // Disposing the StreamWriter at the end of the using block flushes the written XML
                // into the part stream.
                segmentHashes.WriteSegmentHashesToXml(textWriter, projectName, bilingualFilePath, language);
            }
        }

        /// <summary>
        /// Add 'NoProof' attributes
        /// </summary>
        /// <param name="document">Word document</param>
        public static void AddNoProofAttributes(WordprocessingDocument document)
        {
            // The style is appended to the existing styles part, so the document must already have
            // a StyleDefinitionsPart.
            var segmentMarkStyle = new Style { Type = StyleValues.Character, StyleId = SegmentMarkStyleName, CustomStyle = true };
            var styleName = new StyleName { Val = SegmentMarkStyleName };
            // Hex RGB value used as the font colour of the segment-mark style.
            var segmentMarkColor = new Color { Val = "7030A0" };
            var segmentMarkRunProperties = new StyleRunProperties();
            segmentMarkRunProperties.AppendChild(segmentMarkColor);
            segmentMarkStyle.Append(styleName, segmentMarkRunProperties);
            document.MainDocumentPart.StyleDefinitionsPart.Styles.AppendChild(segmentMarkStyle);
            // The styles part is saved on its own, separately from the main document saved at the
            // end of the method.
            document.MainDocumentPart.StyleDefinitionsPart.Styles.Save();

            var runs = document.MainDocumentPart.Document.Body.Descendants<Run>();

            // Add style & no proof attributes
            foreach (var run in runs)
            {
                // Only hidden runs whose first Text already holds a valid segment mark are styled,
                // so fragments of a broken mark stay unstyled here.
                if (IsHidden(run) && IsSegmentMarkerComplete(run))
                {
                    // RunProperties is non-null at this point because IsHidden returned true.
                    var props = run.RunProperties;
                    var stylePr = new RunStyle { Val = SegmentMarkStyleName };
                    props.RunStyle = stylePr;
                    run.RunProperties.NoProof = new NoProof();
                }
            }

            document.MainDocumentPart.Document.Save();
        }

        /// <summary>
        /// Enables track changes within a Word document
        /// </summary>
        /// <param name="document">Word document</param>
        public static void EnableTrackChanges(WordprocessingDocument document)
        {
            TrackRevisions trackRevisions = new TrackRevisions() { Val = new OnOffValue(true) };
            // Appends a TrackRevisions element set to true to the settings part and saves that
            // part.
            document.MainDocumentPart.DocumentSettingsPart.Settings.AppendChild(trackRevisions);
            document.MainDocumentPart.DocumentSettingsPart.Settings.Save();
        }

        /// <summary>
        /// A run counts as hidden when its run properties contain at least one Vanish element; a
        /// null run or a run without properties is not hidden.
        /// </summary>
        private static bool IsHidden(Run run)
        {
            if (run == null)
            {
                return false;
            }

            var props = run.RunProperties;
            if (props == null)
            {
                return false;
            }

            return props.Elements<Vanish>().Any();
        }


        /// <summary>
        /// Word stores text in TextElement components (Run,Text,etc...)
        /// Usually, segment marks are saved as a single TextElement, however in some cases it stored multiple TextElements
        /// (For Example: { SEGMENT{0}-Content-002|SEGMENT{0}-Note}Not-001 )
        /// To resolve this, We should identify broken segment marks and fix'em.
        /// </summary>
        /// <param name="document">Word document</param>
        /// <returns>
        /// List of invalid segment marks
        /// </returns>
        public static List<string> FixBrokenSegmentMarks(WordprocessingDocument document)
        {
            // Only hidden runs styled as segment marks are collected, so unstyled fragments are
            // never merged into a mark.
            var elements = document.MainDocumentPart.Document.Body.Descendants<Run>().Where(r => (IsHidden(r)) && IsStyledWithSegmentMark(r)).ToArray();

            // We should work reversed in order not to get confused while removing and inserting elements
            for (int i = elements.Length - 1; i >= 0; i--)
            {
                var element = elements[i];
                // Example: collected runs [A, B, C] where C is incomplete. The builder starts with
                // C's text. If that text does not start with "SEG", B's text is put in front and
                // segmentStartIndex becomes 1. If the text now starts with "SEG", the loop stops
                // and runs 1 to 2 are merged into B.
                if (!IsSegmentMarkerComplete(element))
                {
                    StringBuilder mergedTextBuilder = new StringBuilder(50);

                    // Get current element's text first.
                    mergedTextBuilder.Append(GetRunTextString(element));

                    // This loop keeps adding text elements to builder until text starts with 'SEG' (which should be vey beginning of segment mark)
                    // Example. {0}-Content-002|Not-001 }{SE...
                    int segmentStartIndex;
                    // The backward walk stops at index 0 even if no "SEG" prefix has been found.
                    // In that case every run from the first one up to i is merged.
                    for (segmentStartIndex = i; segmentStartIndex > 0; segmentStartIndex--)
                    {
                        if (mergedTextBuilder.ToString().StartsWith("SEG", StringComparison.Ordinal))
                        {
                            break;
                        }

                        mergedTextBuilder.Insert(0, GetRunTextString(elements[segmentStartIndex - 1]));
                    }

                    string mergedText = mergedTextBuilder.ToString();
                    FixSegmentMark(elements, segmentStartIndex, i, mergedText);

                    // Update the index
                    i = segmentStartIndex;
                }
            }

            document.MainDocumentPart.Document.Save();
            // Re-reads the body after saving, so the returned list only holds marks that are still
            // invalid after the repair.
            return CheckSegmentMarks(document);
        }

        /// <summary>
        /// Returns the text of every hidden, SegmentMark-styled run that SegmentMarkUtil does not
        /// accept, or an empty list when all are valid.
        /// </summary>
        private static List<string> CheckSegmentMarks(WordprocessingDocument document)
        {
            var invalidSegmentMarks = new List<string>();
            var elements = document.MainDocumentPart.Document.Body.Descendants<Run>().Where(r => (IsHidden(r)) && IsStyledWithSegmentMark(r));
            foreach (var element in elements)
            {
                var text = GetRunTextString(element);
                if (!SegmentMarkUtil.IsValidSegmentMark(text))
                {
                    invalidSegmentMarks.Add(text);
                }
            }

            return invalidSegmentMarks;
        }

        /// <summary>
        /// Joins segmentMarks[from..upto] into the first run of the range. The exception is text
        /// holding several marks, which is only split and never merged.
        /// </summary>
        private static void FixSegmentMark(Run[] segmentMarks, int from, int upto, string mergedText)
        {
            var errorType = SegmentMarkUtil.ExtractSegmentMark(mergedText);
            // Only the MultipleSegmentMarks flag of the returned value is examined here.
            if ((errorType & SegmentMarkErrorType.MultipleSegmentMarks) != 0)
            {
                // We only handle a very limited number of multiple segment marks case. i.e. "...{range}...<segmarkA> {segmarkB}<trait>"
                if (from == upto)
                {
                    var multipleSegmentMarks = SegmentMarkUtil.SplitMultipleSegmentMarks(mergedText);
                    if (multipleSegmentMarks.Length == 2)
                    {
                        var originSegmentMark = segmentMarks[from];
                        var spaceRun = CreateSpaceRun();
                        var newSegmentMark = CreateSegmentMark(multipleSegmentMarks[1]);

                        var textElement = originSegmentMark.Elements<Text>().FirstOrDefault();
                        originSegmentMark.ReplaceChild(new Text(multipleSegmentMarks[0]), textElement);
                        originSegmentMark.Parent.InsertAfter(newSegmentMark, originSegmentMark);
                        // Both inserts go directly after the original run, so the space ends up
                        // between the original and the new mark: original, space, new mark.
                        originSegmentMark.Parent.InsertAfter(spaceRun, originSegmentMark);
                    }
                }

                return;
            }

            // update text
            {
                var originSegmentMark = segmentMarks[from];
                var textElement = originSegmentMark.Elements<Text>().FirstOrDefault();
                // Only the first Text child of the first run is replaced with the merged text.
                originSegmentMark.ReplaceChild(new Text(mergedText), textElement);
            }

            // Runs after the first are removed from the end of the range backwards; the run at
            // from is kept.
            for (int i = upto; i > from; i--)
            {
                segmentMarks[i].Remove();
            }
        }

        /// <summary>
        /// Builds a run that is hidden, has proofing turned off and carries the SegmentMark style,
        /// matching what AddNoProofAttributes gives to existing marks.
        /// </summary>
        private static Run CreateSegmentMark(string segmentMarkText)
        {
            var element = new Run
            {
                RunProperties = new RunProperties
                {
                    RunStyle = new RunStyle { Val = SegmentMarkStyleName },
                    NoProof = new NoProof(),
                    Vanish = new Vanish()
                }
            };

            element.AppendChild(new Text(segmentMarkText));
            return element;
        }

        /// <summary>
        /// The space run has no run properties, so it stays visible and unstyled.
        /// </summary>
        private static Run CreateSpaceRun()
        {
            Run spaceRun = new Run();
            spaceRun.AppendChild(new Text(" "));
            return spaceRun;
        }

        /// <summary>
        /// Reads only the first Text child, so any further Text elements in the same run are
        /// ignored; a run without Text yields an empty string.
        /// </summary>
        private static string GetRunTextString(Run run)
        {
            var textElement = run.Elements<Text>().FirstOrDefault();
            if (textElement != null)
            {
                return textElement.InnerText;
            }

            return string.Empty;
        }

        /// <summary>
        /// A run without a Text child is treated as incomplete; otherwise SegmentMarkUtil judges
        /// the first Text's content.
        /// </summary>
        private static bool IsSegmentMarkerComplete(Run run)
        {
            var text = run.Elements<Text>().FirstOrDefault();
            if (text == null)
            {
                return false;
            }

            return SegmentMarkUtil.IsValidSegmentMark(text.InnerText);
        }

        private static bool IsStyledWithSegmentMark(Run run)
        {
            // The style value is compared as an ordinal string with the SegmentMark style id.
            return run.RunProperties != null
                && run.RunProperties.RunStyle != null
                && (string)run.RunProperties.RunStyle.Val == SegmentMarkStyleName;
        }
    }
}
