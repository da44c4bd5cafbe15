/*
 * Collects a document's pieces in a first pass and outputs its stories in a second. ProcessLayer
 * records hidden or locked layers, while SetIndexStoryIds and CollectNonLocalizableStories add
 * story ids to skip. ProcessStory copies each remaining story's raw tags into its own temp file,
 * and spread and master spread tags are parsed into Spread objects. OutputSpreads updates and
 * outputs master spreads before spreads, and OutputStory rebuilds a stored story from its file,
 * outputs it along with any queued inline story parents, then deletes the file. The skip list is
 * consulted only when a story is stored, so ids added after that point have no effect on it.
 */
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Complex.StoryParents;
using Garletor.FileTypeSupport.Filters.Inx.TagParser;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Objects_Complex = Garletor.FileTypeSupport.Filters.Inx.Objects.Complex;

namespace Garletor.FileTypeSupport.Filters.Inx.Parser.FeatureHandlers
{
    public class StoryManager : IDisposable
    {
        private readonly IInxParser parser;
        private readonly ParserItemFactory itemFactory;
        private readonly IList<Spread> masterSpreads;
        private readonly IList<Spread> spreads;
        /// <summary>
        /// Story ids that ProcessStory drops instead of storing.
        /// </summary>
        private readonly HashSet<string> nonLocalizableStories;
        private readonly HashSet<string> hiddenAndLockedLayerIds;
        /// <summary>
        /// Maps a story id to the temp file holding that story's raw tags; the entry is removed
        /// once the story is output.
        /// </summary>
        private readonly IDictionary<string, TempFileManager> storyFiles;

        /// <summary>
        /// Inline frames or tables whose stories are output after the current story.
        /// </summary>
        private readonly Queue<Objects_Complex.StoryParent> inlineStoryParents;

		public EventHandler<ProgressEventArgs> Progress;

		/// <summary>
		/// Byte totals that drive progress: the size of all stored stories and the bytes of stories
		/// already output.
		/// </summary>
		private long totalStoriesSize;
		private long totalBytesProcessed;

        public StoryManager(IInxParser parser)
        {
            this.parser = parser;
            itemFactory = new ParserItemFactory(parser);

            masterSpreads = new List<Spread>();
            spreads = new List<Spread>();
            nonLocalizableStories = new HashSet<string>();
            hiddenAndLockedLayerIds = new HashSet<string>();
            storyFiles = new Dictionary<string, TempFileManager>();
            inlineStoryParents = new Queue<Objects_Complex.StoryParent>();
        }

        public void SetIndexStoryIds(string indexList)
        {
            if (string.IsNullOrEmpty(indexList))
            {
                return;
            }

            // Reads an underscore-separated list. The second token is a count, half of which is
            // the number of four-token entries starting at token 2. An entry whose first token is
            // "o" marks its next token as a skipped story. For "x_4_o_s1_a_b_i_s2_c_d" the count
            // is 2: entry 0 adds "s1", and entry 1, starting with "i", adds nothing.
            if (indexList.StartsWith("x_", StringComparison.Ordinal))
            {
                string[] indexes = indexList.Split('_');

                int countField;
                if (int.TryParse(indexes[1], out countField))
                {
                    int count = countField / 2;
                    for (int i = 0; i < count; i++)
                    {
                        if (indexes[i * 4 + 2] == "o")
                        {
                            nonLocalizableStories.Add(indexes[i * 4 + 3]);
                        }
                    }
                }
            }
        }

		public void ProcessLayer(ITagParser tagParser)
		{
			var parsedText = tagParser.ParsedText;

			Helper.ValidateArgument(tagParser.TagID != TagsEnum.Layer, "Invalid Layer tag.");

			// Locked means plck is "t"; any pvis value other than "t" counts as hidden.
			bool isLocked = StringHelper.AttributeValue(parsedText, "plck") == "t";
			bool isHidden = StringHelper.AttributeValue(parsedText, "pvis") != "t";
			if (isLocked || isHidden)
			{
				string layerId = StringHelper.AttributeValue(parsedText, "Self");
				hiddenAndLockedLayerIds.Add(layerId);
			}
		}

        public void ProcessStory(ITagParser tagParser)
        {
            string parsedText = tagParser.ParsedText;

            Helper.ValidateArgument(tagParser.TagID != TagsEnum.StoryStart, "Invalid Story start tag.");

            string storyId = StringHelper.AttributeValue(parsedText, "Self");

            // TOC stories and stories on the skip list are passed over without being stored.
            if (IsTOCStory(parsedText) || nonLocalizableStories.Contains(storyId))
            {
                // Skip to the end of the story
                if (!StringHelper.IsEndTag(tagParser.ParsedText))
                {
                    tagParser.SkipToTag(TagsEnum.StoryEnd);
                }
                return;
            }

            parser.SpecialTagManager.CheckStoryIsTagged(tagParser.ParsedText);

            // save story
            var tempFile = new TempFileManager();
            // The start tag and every following tag, up to and including the story end tag, go
            // into the file as parsed text.
            using(var writer = new StreamWriter(tempFile.FilePath))
            {
                writer.Write(tagParser.ParsedText);

                if (!StringHelper.IsEndTag(tagParser.ParsedText))
                {
                    while (tagParser.TagID != TagsEnum.StoryEnd && tagParser.Next())
                    {   
                        writer.Write(tagParser.ParsedText);
                    }
                }
            }

            // Dictionary.Add throws if the same story id is stored twice.
            storyFiles.Add(storyId, tempFile);
        }

        public void ProcessSpread(ITagParser tagParser)
        {
            Helper.ValidateArgument(tagParser.TagID != TagsEnum.SpreadStart, "Invalid spread start tag!");
            var spread = ParseSpread(tagParser);
            spreads.Add(spread);
        }

        public void ProcessMasterSpread(ITagParser tagParser)
        {
            Helper.ValidateArgument(tagParser.TagID != TagsEnum.MasterSpreadStart, "Invalid master spread start tag!");
            
            // Without master page extraction the whole master spread is skipped, so its text
            // frames add nothing to the skip list.
            if (parser.Settings.ExtractMasterPages)
            {
                var masterSpread = ParseSpread(tagParser);
                masterSpread.IsMaster = true;
                masterSpreads.Add(masterSpread);
            }
            else
            {
                tagParser.SkipToTag(TagsEnum.MasterSpreadEnd);
            }
        }

		private Spread ParseSpread(ITagParser tagParser)
		{
            IList<XmlPart> spreadParts = new List<XmlPart>();
            spreadParts.Add(new XmlPart(tagParser));
            // Parts are collected up to and including the first closing tag of either spread kind.
            while (tagParser.Next())
            {
                spreadParts.Add(new XmlPart(tagParser));
                if (tagParser.ParsedText == "</mspr>" || tagParser.ParsedText == "</sprd>")
                {
                    break;
                }
            }
            itemFactory.SetStoryParts(spreadParts);
            int offset = 0;
            var spread = itemFactory.CreateComplexObject(ref offset) as Spread;

            CollectNonLocalizableStories(spread);

            return spread;
		}

        public void OutputSpreads()
        {
			// Computed once before any output, as the denominator for progress.
			totalStoriesSize = storyFiles.Sum(s => s.Value.GetFileSize());

            foreach (var masterSpread in masterSpreads)
            {
                masterSpread.Update();
				masterSpread.OutputStories(parser);
            }

            foreach (var spread in spreads)
            {
                spread.Update();
				spread.OutputStories(parser);
            }
        }

        /// <summary>
        /// Outputs story from main file
        /// Use for inline textframes and tables with inlined frames
        /// </summary>
        public void OutputStory(string storyId, Objects_Complex.StoryParent storyParent)
        {
            TempFileManager file;
            // An id with no stored file, whether skipped or already output, produces nothing.
            if (!storyFiles.TryGetValue(storyId, out file))
            {
                return;
            }

            using (var feeder = new StreamFeeder(file.FilePath))
            {
                IList<XmlPart> storyParts = new List<XmlPart>();
                ITagParser tempTagParser = new TagParser.TagParser(feeder, true);
                while (tempTagParser.Next())
                {
                    var xmlPart = new XmlPart(tempTagParser);
                    storyParts.Add(xmlPart);
                }

                // Hidden text handling runs before XR handling, which may return a replacement
                // list.
                parser.HiddenTextManager.HandleHiddenTexts(storyParts, parser.Settings);

                storyParts = parser.XRManager.HandleXRs(storyParts);

                itemFactory.SetStoryParts(storyParts);

                int offset = 0;
                var item = itemFactory.CreateComplexObject(ref offset);
                item.Parent = storyParent;

				long size = file.GetFileSize();

				// Per-story counters read by ObjectProgress while this item is output.
				parser.TotalObjectCount = item.TotalObjectCount;
				parser.ProcessedObjectCount = 0;
				parser.CurrentStorySize = size;

                item.Update();
                // The progress handler is attached only while this story is being output.
                parser.ProgressSingleObject += ObjectProgress;
                item.Output(parser);
                parser.ProgressSingleObject -= ObjectProgress;

                // Inline parents queued through AddInlineStoryParent are output after the
                // enclosing story; the loop runs until the queue is empty.
                while (inlineStoryParents.Count > 0)
                {
                    inlineStoryParents.Dequeue().OutputStories(parser);
                }

                // Added after output, so while output runs ObjectProgress treats this story as in
                // progress rather than done.
                totalBytesProcessed += size;
            }

            // Removing the entry keeps Dispose from disposing this file a second time.
            storyFiles.Remove(storyId);
            file.Dispose();
        }

        /// <summary>
        /// Adds inline textframe or table with inlined frames
        /// </summary>
        public void AddInlineStoryParent(Objects_Complex.StoryParent storyParent)
        {
            inlineStoryParents.Enqueue(storyParent);
        }

        public void Dispose()
        {
            // Only files of stories that were never output remain here.
            foreach (var tempFile in storyFiles.Values)
            {
                tempFile.Dispose();
            }
        }

		private static bool IsTOCStory(string parsedText)
        {
            string tocValue = StringHelper.AttributeValue(parsedText, "ATOC", false);
            // Any ATOC value other than "o_n" or "0_" makes the story count as a TOC story.
            return tocValue != "o_n" && tocValue != "0_";
        }

		private void CollectNonLocalizableStories(Spread spread)
		{
			// Collect the story ids of text frames on hidden or locked layers if they are not supposed to be scanned
			if (!parser.Settings.ExtractHiddenAndLockedLayers)
			{
				spread.Update();
				
				var textFrames = spread.GetAllChildObjects<TextFrame>();

				foreach (var textFrame in textFrames)
				{
					// Frames are matched against the layer ids recorded by ProcessLayer, so layers
					// must be processed before this spread for its frames to be skipped.
					if (hiddenAndLockedLayerIds.Contains(textFrame.LayerId))
					{
						nonLocalizableStories.Add(textFrame.StoryId);
					}
				}
			}
		}

		void ObjectProgress(object sender, ProgressEventArgs e)
		{
			if (Progress != null)
			{
				// Progress combines whole stories already done with the fraction of objects output
				// in the current story, then shifts the scale. Below 75 it reports the value plus
				// 10; otherwise it clamps at 100 and reports the value minus 20. With
				// totalStoriesSize 1000, 400 bytes done, a current story of 200 and half its
				// objects output, progress is (0.4 + 0.2 × 0.5) × 100 = 50, reported as 60. A
				// value of 90 is reported as 70.
				double objectProgress = parser.ProcessedObjectCount / (double)parser.TotalObjectCount;
				// Capped at 1 so the current story never counts for more than its own size.
				if (objectProgress > 1) objectProgress = 1.0;

				double progress = (totalBytesProcessed / (double)totalStoriesSize
					+ (parser.CurrentStorySize / (double)totalStoriesSize) * objectProgress) * 100;

				if (progress < 75 /* 100 - 25 */)
				{
					Progress(this, new ProgressEventArgs((byte)(progress + 10)));
				}
				else
				{
					if (progress > 100) progress = 100;
					Progress(this, new ProgressEventArgs((byte)(progress - 20)));
				}
			}
		}
    }
}
