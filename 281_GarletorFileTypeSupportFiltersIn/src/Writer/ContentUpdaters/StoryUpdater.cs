/*
 * Rebuilds translated stories and splices them into the output in place of the original story
 * markup. AddWriterParts uses a stack to turn a flat list of writer parts into a tree of complex
 * objects. It collects paragraph content until each </p> and hands index topic runs to the
 * writer's index entry updater. When the outermost object closes, it is updated and written to a
 * temporary file keyed by its Self attribute. UpdateContent, registered for StoryStart tags, later
 * writes that file in place of the original body, or copies the body through unchanged when no
 * file exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Objects;
using Garletor.FileTypeSupport.Filters.Inx.TagParser;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.Inx.Writer.ContentUpdaters
{
    public class StoryUpdater : IContentUpdater
    {
        /// <summary>
        /// The writer.
        /// </summary>
        private IInxWriter writer;

        /// <summary>
        /// The paragraph creator.
        /// </summary>
        private FeatureHandlers.ParagraphCreator paragraphCreator;

        /// <summary>
        /// The story parts.
        /// </summary>
        private IList<WriterPart> storyParts;

        /// <summary>
        /// The updated stories.
        /// </summary>
        private IDictionary<string, TempFileManager> updatedStories = new Dictionary<string, TempFileManager>();

        /// <summary>
        /// The object stack.
        /// </summary>
        private Stack<IComplexObject> objectStack = new Stack<IComplexObject>();

        /// <summary>
        /// Initializes a new instance of the <c>StoryUpdater</c> class.
        /// </summary>
        /// <param name="writer">Writer.</param>
        public StoryUpdater(IInxWriter writer)
        {
            this.writer = writer;
            this.writer.ContentMerger.AddContentUpdater(Directories.TagsEnum.StoryStart, UpdateContent);
            this.paragraphCreator = new FeatureHandlers.ParagraphCreator(writer);
        }

        /// <summary>
        /// Add the writer parts.
        /// </summary>
        /// <param name="parts">Parts.</param>
        public void AddWriterParts(IList<WriterPart> parts)
        {
            // storyParts is reset on each call, but objectStack and updatedStories persist, so an
            // object opened in one call can be closed by a later one.
            this.storyParts = new List<WriterPart>();
            for (int i = 0; i < parts.Count; i++)
            {
                if (parts[i].TagType == TagType.StructureTag)
                {
                    // A run from IndexTopicStart through IndexTopicEnd, inclusive, is passed whole
                    // to the index entry updater. If no end part follows, the loop reaches the end
                    // of the list and nothing is passed.
                    if (parts[i].TagID == Directories.FilterTagsEnum.IndexTopicStart)
                    {
                        IList<WriterPart> indexEntryParts = new List<WriterPart>();
                        while (i < parts.Count)
                        {
                            indexEntryParts.Add(parts[i]);
                            if (parts[i].TagID == Directories.FilterTagsEnum.IndexTopicEnd)
                            {
                                this.writer.IndexEntryUpdater.AddWriterParts(indexEntryParts);
                                break;
                            }
                            i++;
                        }
                    }
                    else
                    {
                        this.HandleStoriesTag(parts[i]);
                    }
                }
                else if (parts[i].TagID != Directories.FilterTagsEnum.SpecialTagStart || parts[i].TagType != TagType.InLineTag)
                {
                    // Every non-structure part is kept for the current paragraph, except inline
                    // SpecialTagStart parts.
                    this.storyParts.Add(parts[i]);
                }
            }
        }

        /// <summary>
        /// Update the content value.
        /// </summary>
        /// <param name="tagParser">The tag parser.</param>
        public void UpdateContent(ITagParser tagParser)
        {
            string value = tagParser.ParsedText;
            string key = StringHelper.AttributeValue(value, "Self", true);
            TempFileManager tempFile;
            // Each temp file is used once. After its content is written, the entry is removed, the
            // file manager is disposed, and the original story body is skipped without output.
            if (this.updatedStories.TryGetValue(key, out tempFile))
            {
                // write the updated story to the output.
                this.writer.Write(File.ReadAllText(tempFile.FilePath));
                this.updatedStories.Remove(key);
                tempFile.Dispose();
                this.SkipNotUpdatedStoryContent(tagParser, false);
                return;
            }

            // the story is not updated, write it to the output unchanged.
            this.writer.Write(tagParser.ParsedText);
            // For a story with no update, the start tag and every following item up to and
            // including the story end tag are copied through.
            this.SkipNotUpdatedStoryContent(tagParser, true);
        }

        /// <summary>
        /// Skip the not updated story content.
        /// </summary>
        /// <param name="tagParser">Tag parser.</param>
        /// <param name="writeToTarget">If set to <c>true</c> write to target.</param>
        private void SkipNotUpdatedStoryContent(ITagParser tagParser, bool writeToTarget)
        {
            // A StoryStart whose text StringHelper.IsEndTag accepts has no body to walk, so the
            // parser is left where it is.
            if (tagParser.TagID == Directories.TagsEnum.StoryStart && StringHelper.IsEndTag(tagParser.ParsedText))
            {
                return;
            }

            while (tagParser.Next())
            {
                if (writeToTarget)
                {
                    this.writer.Write(tagParser.ParsedText);
                }

                // The StoryEnd tag is written before the loop stops, so the caller resumes after
                // it. If the input ends first, the loop simply stops.
                if (tagParser.TagID == Directories.TagsEnum.StoryEnd)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Handles the stories tag.
        /// </summary>
        /// <param name="part">The Writer part.</param>
        private void HandleStoriesTag(WriterPart part)
        {
            // <br/> and <p> are paragraph content, not objects, so they go to storyParts. </p> is
            // also kept and then closes the paragraph.
            if (part.TagContent != "<br/>" && part.TagContent != "<p>")
            {
                if (part.TagContent == "</p>")
                {
                    this.storyParts.Add(part);
                    this.AddNewParagraph();
                }
                else if (StringHelper.IsEndTag(part.TagContent))
                {
                    // An end tag must name the object on top of the stack; any other end tag
                    // throws. An end tag that arrives while the stack is empty throws too, through
                    // Peek.
                    if (StringHelper.TagName(part.TagContent) == this.objectStack.Peek().Name)
                    {
                        IComplexObject complexObject = this.objectStack.Pop();
                        // Only the outermost object is written out. It must be a Story, because
                        // its Header supplies the Self key that UpdateContent looks up later.
                        if (this.objectStack.Count == 0)
                        {
                            complexObject.Update();

                            string key = StringHelper.AttributeValue((complexObject as Story).Header, "Self", true);
                            var tempFile = new TempFileManager();
                            this.updatedStories[key] = tempFile;
                            using (var tmpWriter = new StreamWriter(tempFile.FilePath))
                            {
                                // Output is redirected to the temp file only for this call and
                                // then restored to the main writer.
                                this.writer.SetCustomWriter(tmpWriter);
                                complexObject.Output(this.writer);
                                this.writer.UnSetCustomWriter();
                            }
                        }
                    }
                    else
                    {
                        throw new InvalidOperationException("Not expected exception. Wrong structure tag.");
                    }
                }
                else if (!StringHelper.IsClosedTag(part.TagContent))
                {
                    // Tags that StringHelper.IsClosedTag accepts open no object and are dropped.
                    // Other start tags become a new object, nested under the current top if there
                    // is one.
                    this.AddNewComplexObject(part);
                }
            }
            else
            {
                this.storyParts.Add(part);
            }
        }

        /// <summary>
        /// Adds the new paragraph.
        /// </summary>
        private void AddNewParagraph()
        {
            // A paragraph needs an open object on the stack to attach to. When CreateParagraph
            // returns null nothing is added, but the collected parts are cleared either way.
            IParagraph paragraph = this.paragraphCreator.CreateParagraph(this.storyParts);
            if (paragraph != null)
            {
                this.objectStack.Peek().AddParagraph(paragraph);
            }

            this.storyParts.Clear();
        }

        /// <summary>
        /// Adds the new complex object.
        /// </summary>
        /// <param name="part">The Writer part.</param>
        private void AddNewComplexObject(WriterPart part)
        {
            IComplexObject complexObject = WriterItemFactory.CreateComplexObject(part);
            if (this.objectStack.Count > 0)
            {
                this.objectStack.Peek().AddObject(complexObject);
            }

            this.objectStack.Push(complexObject);
        }
    }
}
