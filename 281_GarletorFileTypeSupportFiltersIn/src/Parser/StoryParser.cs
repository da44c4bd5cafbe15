/*
 * Reads an INX file in a single streaming pass and routes each tag to the right handler.
 * ParseStories takes tags one by one from a TagParser and dispatches them by tag id. Some go to
 * managers on the shared IInxParser; others fill local lists and maps of bookmarks, hyperlinks and
 * source or destination ids. ProcessDocument then hands those collections to the bookmark,
 * hyperlink and cross-reference managers and runs the output steps in a fixed order. Dispose
 * disposes the story manager held by the shared parser.
 */
using System;
using System.Collections.Generic;

using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Common;
using Garletor.FileTypeSupport.Filters.Inx.Parser.FeatureHandlers;
using Garletor.FileTypeSupport.Filters.Inx.Settings;
using Garletor.FileTypeSupport.Filters.Inx.TagParser;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Parser
{
    internal class StoryParser : IDisposable
    {
        private IInxParser parser;
        private TitleManager titleManager;
        private VariableManager variableManager;
        /// <summary>
        /// Most recent XRFormat read; each XRFormatElement tag is added to it, so such tags must
        /// follow their XRFormat in the stream.
        /// </summary>
        private XRFormat lastXRFormat;
        /// <summary>
        /// These collections are filled during ParseStories and handed over in ProcessDocument.
        /// hyperlinkSources maps Self to hsTx, urlDestinations maps Self to hURL, and xrSources
        /// maps Self to the whole tag text.
        /// </summary>
        private IList<Bookmark> bookmarks = new List<Bookmark>();
        private IList<Hyperlink> hyperlinks = new List<Hyperlink>();
        private IDictionary<string, string> hyperlinkSources = new Dictionary<string, string>();
        private IDictionary<string, string> xrSources = new Dictionary<string, string>();
        private IDictionary<string, string> urlDestinations = new Dictionary<string, string>();

        public StoryParser(IInxParser parser)
        {
            this.parser = parser;
            titleManager = new TitleManager();
            variableManager = new VariableManager();
        }

        /// <summary>
        /// ParseStories must run first so the collections are complete. The same hyperlink list
        /// goes to both the hyperlink manager and the cross-reference manager, each with its own
        /// source map.
        /// </summary>
        public void ProcessDocument(string filePath)
        {
            ParseStories(filePath);
            parser.BookmarkManager.AddBookmarks(bookmarks);
            parser.HyperlinkManager.AddHyperlinks(hyperlinks, hyperlinkSources, urlDestinations);
            parser.XRManager.AddXrs(hyperlinks, xrSources);
            if (parser.Settings.ExtractXRFormats)
            {
                parser.XRManager.OutputXRFormats(parser);
            }

            variableManager.OutputVariables(parser);
            // The style hierarchy is built only after every style from the whole file has been
            // registered.
            parser.StyleManager.ProcessStyleHierarchy();
            parser.StoryMananger.OutputSpreads();
        }

        private void ParseStories(string fileToParse)
        {
            // The stream is disposed when parsing finishes, before the managers receive the
            // collected data.
            using (var stream = new StreamFeeder(fileToParse))
            {
                ITagParser originalParser = new TagParser.TagParser(stream, true);

                // The style manager is attached before the first Next call, so every tag is read
                // with it in place.
                originalParser.SetStyleManager(parser.StyleManager);

                while (originalParser.Next())
                {
                    // Progress is reported only when a handler is attached. The value is the tag
                    // parser's progress divided by 10 and truncated to a byte without overflow
                    // checking, so 750 gives 75.
                    if (parser.StoryMananger.Progress != null)
                    {
                        parser.StoryMananger.Progress(this,
                            new ProgressEventArgs(unchecked((byte)(originalParser.Progress() / 10))));
                    }

                    // Each tag matches at most one branch, and tags with no branch are skipped.
                    if (originalParser.TagID == TagsEnum.Bookmark)
                    {
                        Bookmark bookmark = new Bookmark(originalParser.ParsedText);

                        bookmarks.Add(bookmark);
                    }
                    else if (originalParser.TagID == TagsEnum.Hyperlink)
                    {
                        Hyperlink hyperlink = new Hyperlink(originalParser.ParsedText);

                        // Hyperlinks without a source id are not kept.
                        if (hyperlink.HyperlinkSourceId != null)
                        {
                            hyperlinks.Add(hyperlink);
                        }
                    }
                    else if (originalParser.TagID == TagsEnum.HyperlinkTextDestination)
                    {
                        HyperlinkTextDestination dest = new HyperlinkTextDestination(originalParser.ParsedText);

                        parser.BookmarkManager.AddTextDestination(dest);
                    }
                    else if (originalParser.TagID == TagsEnum.HyperlinkTextSource)
                    {
                        string self = StringHelper.AttributeValue(originalParser.ParsedText, "Self", true);
                        string hst = StringHelper.AttributeValue(originalParser.ParsedText, "hsTx", true);

                        // Dictionary.Add throws if the same Self value appears twice, which also
                        // applies to the URL destinations and XR sources.
                        hyperlinkSources.Add(self, hst);
                    }
                    else if (originalParser.TagID == TagsEnum.HyperlinkUrlDestination)
                    {
                        string self = StringHelper.AttributeValue(originalParser.ParsedText, "Self", true);
                        string hs = StringHelper.AttributeValue(originalParser.ParsedText, "hURL", true);

                        urlDestinations.Add(self, hs);
                    }
                    else if (originalParser.TagID == TagsEnum.HyperlinkPageDestination || originalParser.TagID == TagsEnum.HyperlinkExternalPageDestination)
                    {
                        string self = StringHelper.AttributeValue(originalParser.ParsedText, "Self", true);
                        string pnam = StringHelper.AttributeValue(originalParser.ParsedText, "pnam", true);

                        parser.HyperlinkManager.AddPageDestination(self, pnam);
                    }
                    else if (originalParser.TagID == TagsEnum.HyperlinkPageItemSources)
                    {
                        string self = StringHelper.AttributeValue(originalParser.ParsedText, "Self", true);
                        string hpgi = StringHelper.AttributeValue(originalParser.ParsedText, "hPgI", true);
                    }
                    else if (originalParser.TagID == TagsEnum.XRSource)
                    {
                        string self = StringHelper.AttributeValue(originalParser.ParsedText, "Self", true);

                        // The full tag text is kept so the cross-reference manager can read any
                        // attribute later.
                        xrSources.Add(self, originalParser.ParsedText);
                    }
                    else if (originalParser.TagID == TagsEnum.XRFormat)
                    {
                        lastXRFormat = new XRFormat(originalParser.ParsedText);
                        parser.XRManager.AddXRFormat(lastXRFormat);
                    }
                    else if (originalParser.TagID == TagsEnum.XRFormatElement)
                    {
                        lastXRFormat.AddFormatElement(originalParser.ParsedText);
                    }
                    else if (originalParser.TagID == TagsEnum.TextVariable)
                    {
                        // The tag parser itself is passed, not just the parsed text.
                        variableManager.ProcessContent(originalParser);
                    }
                    else if (originalParser.TagID == TagsEnum.Tag)
                    {
                        parser.SpecialTagManager.AddSpecialTagName(originalParser.ParsedText);
                    }
                    else if (originalParser.TagID == TagsEnum.XMLElement)
                    {
                        parser.SpecialTagManager.AddSpecialTag(originalParser.ParsedText);
                    }
                    else if (originalParser.TagID == TagsEnum.Layer)
                    {
                        // Layers, spreads and master spreads go to the story manager along with
                        // the tag parser.
                        parser.StoryMananger.ProcessLayer(originalParser);
                    }
                    else if (originalParser.TagID == TagsEnum.SpreadStart)
                    {
                        parser.StoryMananger.ProcessSpread(originalParser);
                    }
                    else if (originalParser.TagID == TagsEnum.MasterSpreadStart)
                    {
                        parser.StoryMananger.ProcessMasterSpread(originalParser);
                    }
                    else if (originalParser.IsInDocumentMetaData && originalParser.TagID == TagsEnum.CDATA)
                    {
                        // CDATA counts as file information only while inside the document
                        // metadata.
                        ProcessFileInfo(originalParser.ParsedText);
                    }
                    else if (originalParser.TagID == TagsEnum.DocumentStart)
                    {
                        // The document start tag's InLi attribute is given to the story manager as
                        // the index story ids.
                        string inli = StringHelper.AttributeValue(originalParser.ParsedText, "InLi", false);
                        parser.StoryMananger.SetIndexStoryIds(inli);
                    }
                    else if (originalParser.TagID == TagsEnum.DefaultTextFormatting)
                    {
                        titleManager.defaultTextFormatting = FormattingRoutines.CreateFormatting(originalParser.ParsedText, parser.StyleManager);
                    }
                    else if (originalParser.TagID == TagsEnum.TOCStylesStart)
                    {
                        titleManager.SaveTOCTitle(originalParser.ParsedText, parser);
                    }
                    else if (originalParser.TagID == TagsEnum.IndexOptionsStart)
                    {
                        // Index options feed both the index title and the styles used for index
                        // entries.
                        titleManager.ProcessIndexTableTitle(parser, originalParser.ParsedText);
                        parser.IndexEntryManager.ExtractStyles(originalParser.ParsedText);
                    }
                    else if (originalParser.TagID == TagsEnum.IndexTopicStart)
                    {
                        // Topic start, topic end and reference tags are each forwarded as they are
                        // read, so the index manager receives them in document order.
                        parser.IndexEntryManager.StartTopic(parser, originalParser.ParsedText);
                    }
                    else if (originalParser.TagID == TagsEnum.IndexTopicEnd)
                    {
                        parser.IndexEntryManager.CloseTopic();
                    }
                    else if (originalParser.TagID == TagsEnum.IndexPageRefStart || originalParser.TagID == TagsEnum.IndexRefStart)
                    {
                        parser.IndexEntryManager.AddReferenceElement(originalParser.ParsedText);
                    }
                    else if (originalParser.TagID == TagsEnum.PageIndexEnd)
                    {
                        // At the end of the page index, entries that were never referenced are
                        // output.
                        parser.IndexEntryManager.OutputNotReferencedEntries(parser);
                    }
                    else if (originalParser.TagID == TagsEnum.Condition)
                    {
                        parser.ConditionsManager.AddCondition(originalParser.ParsedText);
                    }
                    else if (originalParser.TagID == TagsEnum.StoryStart)
                    {
                        parser.StoryMananger.ProcessStory(originalParser);
                    }
                }
            }
        }

        /// <summary>
        /// With None the content is never parsed, and nodes are output only when the parser reports
        /// that it found file information.
        /// </summary>
        private void ProcessFileInfo(string tagContent)
        {
            UserSettings settings = parser.Settings;

            // With None the metadata is not parsed at all.
            if (settings.FileInformationExtractMode != FileInfoExtractMode.None)
            {
                FileInfoParser fileInfoParser = new FileInfoParser(settings);

                fileInfoParser.ExtractFileInfoContent(tagContent);

                if (fileInfoParser.IsFileInfoFound)
                {
                    fileInfoParser.OutputNodes(parser);
                }
            }
        }

        /// <summary>
        /// Only the story manager is released here; the file stream was already closed at the end
        /// of ParseStories.
        /// </summary>
        public void Dispose()
        {
            parser.StoryMananger.Dispose();
        }
    }
}
