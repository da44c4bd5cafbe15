/*
 * Wraps the parts produced for one embedded object in a shared parsing buffer between a start tag
 * and an end tag. The constructor builds the object's folder path and a cloned styles manager.
 * PrepareToExtraction saves the buffer's styles manager and sub-file info, installs the clone,
 * raises the nesting level and adds the start tag. ConfirmExtraction must follow once the object's
 * content has been parsed: it closes or drops the wrapper, then restores the saved state and
 * lowers the level.
 */
using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;
using Garletor.FileTypeSupport.Filters.Odf.Parser.StyleManager;

namespace Garletor.FileTypeSupport.Filters.Odf.Parser.FeatureHandlers
{
    internal class EmbeddedContentHandler
    {
        private readonly ParsingBuffer buffer;
        private readonly StylesManager globalStyleManager;
        private readonly string filePath;
        private StylesManager savedStyleManager;
        private OdfSubFileInfo savedSubFileInfo;
        private long bufferCounter;
        private OdfPart fileStartPart;

        /// <summary>
        /// The clone lets the embedded object hold its own styles and mime type without changing
        /// the global manager.
        /// </summary>
        public EmbeddedContentHandler(ParsingBuffer buffer, StylesManager globalStyleManager, string filePath, string rootPath)
        {
            this.buffer = buffer;
            this.globalStyleManager = globalStyleManager;
            StyleManager = globalStyleManager.Clone();
            // Drops the first two characters, so "./Object 1" becomes "Object 1"; with rootPath
            // "Object 2/" the result is "Object 2/Object 1".
            this.filePath = filePath.Substring(2);
            if (!string.IsNullOrEmpty(rootPath))
            {
                this.filePath = $"{rootPath}{this.filePath}";
            }
            // The mime type is looked up before the trailing slash is added, so the lookup key has
            // no slash.
            MimeType = this.globalStyleManager.GetMimeTypeForObject(this.filePath);

            if (!this.filePath.EndsWith("/"))
            {
                this.filePath += "/";
            }
        }

        private string MimeType { get => StyleManager.MimeType; set => StyleManager.MimeType = value; }

        public string FilePath => filePath;

        public StylesManager StyleManager { get; private set; }

        /// <summary>
        /// Text after the last period of the mime type, e.g.
        /// "application/vnd.oasis.opendocument.spreadsheet" gives "spreadsheet"; returns null when
        /// there is no period or the period is the last character.
        /// </summary>
        private string ContentType
        {
            get
            {
                string value = MimeType;
                int lastPeriod = value.LastIndexOf('.');
                if (lastPeriod != -1 && lastPeriod < value.Length - 1)
                {
                    return value.Substring(lastPeriod + 1);
                }
                return null;
            }
        }

        public bool IsStandardContentType
        {
            get
            {
                // A missing content type counts as standard as well.
                return ContentType is null or "text" or "spreadsheet" or "presentation" or "chart";
            }
        }


        public void PrepareToExtraction()
        {
            // The plus one matches the start tag added at the end of this method, so
            // ConfirmExtraction can tell whether anything followed it.
            bufferCounter = buffer.BufferCounter + 1;

            buffer.LevelOfEmbeddedContent++;

            savedStyleManager = buffer.StyleManager;
            buffer.StyleManager = StyleManager;

            savedSubFileInfo = buffer.SubFileInfo;

            fileStartPart = AddEmbeddedContentStartTag();
        }

        public void ConfirmExtraction()
        {
            // Any further change in the counter means the object produced parts of its own that
            // need closing.
            if (bufferCounter != buffer.BufferCounter)
            {
                AddEmbeddedFileEndTag(filePath);
            }
            else // content is empty
            {
                // Removing the lone start tag leaves no empty wrapper in the output.
                buffer.Remove(fileStartPart);
            }

            // Restores the outer state in reverse of PrepareToExtraction, which nested objects
            // depend on.
            buffer.StyleManager = savedStyleManager;
            buffer.SubFileInfo = savedSubFileInfo;

            buffer.LevelOfEmbeddedContent--;
        }

        private OdfPart AddEmbeddedContentStartTag()
        {
            OdfPart fileStartPart = new OdfPart(TagType.StructureTag);

            fileStartPart.Tag = new TagInfo();
            fileStartPart.Tag.TagID = Tags.EmbeddedFileStart;
            fileStartPart.Tag.Name = "<embedded_file_start>";
            fileStartPart.Tag.Text = "<embedded_file_start>";

            // The start tag carries the embedded object's styles manager.
            fileStartPart.CustomObject = StyleManager;

            string fileType = ContentType;
            if (fileType != null)
            {
                fileStartPart.AddMetadata("type", fileType, false);
            }

            buffer.Add(fileStartPart, true);

            return fileStartPart;
        }

        private void AddEmbeddedFileEndTag(string filePath)
        {
            OdfPart fileEndPart = new OdfPart(TagType.StructureTag);

            fileEndPart.Tag = new TagInfo();
            fileEndPart.Tag.TagID = Tags.EmbeddedFileEnd;
            fileEndPart.Tag.Name = "<embedded_file_end>";
            fileEndPart.Tag.Text = "<embedded_file_end>";

            // The end tag carries the outer styles manager that becomes active again after this
            // object.
            fileEndPart.CustomObject = savedStyleManager;

            fileEndPart.AddMetadata("filePath", filePath, false);

            buffer.Add(fileEndPart, true);
        }
    }
}
