using System.IO;
using System.Text;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Ttx.Comments;
using Garletor.FileTypeSupport.Filters.Ttx.Entities;
using Garletor.FileTypeSupport.Filters.Ttx.Resources;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Ttx.Parser
{
    /// <summary>
    /// Reads a TTX document: the content of its Raw element goes out in paragraph units. A Tu node becomes a segment
    /// pair (through <see cref="TuNodeProcessor"/>), the text between Tu nodes stays text of the paragraph, internal ut
    /// nodes become placeholders and df nodes the formatting of what they hold. An external ut node ends the paragraph
    /// and becomes a structure paragraph unit of its own, together with the white space before it. Everything outside
    /// Raw (the front matter) is left to the writer, which reads the original again; the comments file beside the
    /// document gives the file's comments.
    /// </summary>
    public class TtxFileParser : AbstractBilingualParser, INativeContentCycleAware
    {
        internal const string DependencyFileId = "Ttx.OriginalFile";

        private readonly ParserSettings _settings = new ParserSettings();
        private readonly StringBuilder _pendingWhitespace = new StringBuilder();
        private IFileProperties _fileProperties;
        private ParserContext _context;
        private TuNodeProcessor _tuNodeProcessor;
        private Stream _stream;
        private XmlReader _reader;
        private bool _isInRaw;

        public ParserSettings Settings => _settings;

        public void SetFileProperties(IFileProperties properties)
        {
            _fileProperties = properties;
            var conversionProperties = properties.FileConversionProperties;
            var dependencyFile = PropertiesFactory.CreateDependencyFileProperties(conversionProperties.InputFilePath);
            dependencyFile.Id = DependencyFileId;
            dependencyFile.OriginalFilePath = conversionProperties.OriginalFilePath ?? conversionProperties.InputFilePath;
            dependencyFile.OriginalLastChangeDate = File.GetLastWriteTimeUtc(conversionProperties.InputFilePath);
            dependencyFile.ExpectedUsage = DependencyFileUsage.Generation;
            dependencyFile.Description = PluginResources.OriginalFileDescription;
            conversionProperties.DependencyFiles.Add(dependencyFile);

            var commentsReader = new TtxCommentsReader();
            commentsReader.ReadCommentsXmlFile(properties);
            if (commentsReader.Comments != null && commentsReader.Comments.Count > 0)
            {
                properties.Comments = commentsReader.GetCommentProperties(PropertiesFactory);
            }

            Output.Initialize(DocumentProperties);
            Output.SetFileProperties(properties);
        }

        public void StartOfInput()
        {
            _context = new ParserContext(PropertiesFactory, ItemFactory, Output, _settings);
            _tuNodeProcessor = (TuNodeProcessor)Initialize(new TuNodeProcessor());
            _stream = File.OpenRead(_fileProperties.FileConversionProperties.InputFilePath);
            // Invalid XML characters stand in a TTX document as character references; they are read as characters.
            _reader = XmlReader.Create(_stream, new XmlReaderSettings
            {
                CheckCharacters = false,
                DtdProcessing = DtdProcessing.Ignore,
                IgnoreWhitespace = false,
                XmlResolver = null
            });
        }

        /// <summary>
        /// Reads the whole document in one call.
        /// </summary>
        public override bool ParseNext()
        {
            OnProgress(0);
            _reader.Read();
            while (!_reader.EOF)
            {
                if (!_isInRaw)
                {
                    _isInRaw = _reader.NodeType == XmlNodeType.Element && _reader.Name == "Raw" && !_reader.IsEmptyElement;
                    _reader.Read();
                    continue;
                }

                if (_reader.NodeType == XmlNodeType.EndElement && _reader.Name == "Raw")
                {
                    _isInRaw = false;
                    OutputStructure(string.Empty, null);
                    _reader.Read();
                    continue;
                }

                ProcessRawNode();
            }
            OnProgress(100);
            return false;
        }

        public void EndOfInput()
        {
            _context.OutputContainer.WriteLastParagraphUnitIfNotEmpty();
            _reader.Close();
            _stream.Dispose();
            Output.FileComplete();
            Output.Complete();
        }

        public override void Dispose()
        {
            _reader?.Close();
            _stream?.Dispose();
        }

        private void ProcessRawNode()
        {
            switch (_reader.NodeType)
            {
                case XmlNodeType.Whitespace:
                case XmlNodeType.SignificantWhitespace:
                    _pendingWhitespace.Append(_reader.Value);
                    _context.Comments.ProcessComments(_reader.Value, EContext.Neutral);
                    _reader.Read();
                    return;
                case XmlNodeType.Text:
                case XmlNodeType.CDATA:
                    FlushPendingWhitespace();
                    Initialize(new TextProcessor()).Process(_reader);
                    _reader.Read();
                    return;
            }

            if (TuNodeProcessor.CanProcess(_reader))
            {
                FlushPendingWhitespace();
                _tuNodeProcessor.Process(_reader);
                _reader.Read();
                return;
            }

            if (UtNodeProcessor.CanProcess(_reader))
            {
                var processor = (UtNodeProcessor)Initialize(new UtNodeProcessor());
                var isExternal = _reader.GetAttribute("Style") == "external";
                var placeholder = processor.GetNodeData(_reader);
                if (isExternal)
                {
                    OutputStructure(processor.UtTag.TagText, processor.GetDisplayText());
                }
                else
                {
                    FlushPendingWhitespace();
                    _context.OutputContainer.AddTagToCurrentContainer(placeholder);
                    _context.OutputContainer.UpdateFormattingForCurrentText(placeholder, _context.TtxFormatting.FormattingGroup);
                }
                return;
            }

            if (DfNodeProcessor.CanProcess(_reader))
            {
                var processor = Initialize(new DfNodeProcessor());
                processor.Process(_reader);
                // White space the processor read ahead of a ut node is kept for what follows.
                _pendingWhitespace.Append(_context.PeekedWhitespace);
                _context.PeekedWhitespace.Clear();
                if (!processor.IsNextNodeRead)
                {
                    _reader.Read();
                }
                return;
            }

            // Anything else in Raw (comments, processing instructions) carries no content.
            _reader.Read();
        }

        /// <summary>
        /// Ends the paragraph being built and sends the structure tag, with the white space before it, as a structure
        /// paragraph unit; at the end of Raw only the white space is left.
        /// </summary>
        private void OutputStructure(string tagText, string displayText)
        {
            _context.OutputContainer.WriteLastParagraphUnitIfNotEmpty();
            var content = _pendingWhitespace + tagText;
            _pendingWhitespace.Clear();
            if (content.Length == 0)
            {
                return;
            }

            var paragraphUnit = ItemFactory.CreateParagraphUnit(LockTypeFlags.Structure);
            var properties = PropertiesFactory.CreatePlaceholderTagProperties(content);
            properties.DisplayText = string.IsNullOrEmpty(displayText) ? content.Trim() : displayText;
            properties.CanHide = false;
            paragraphUnit.Source.Add(ItemFactory.CreatePlaceholderTag(properties));
            _context.OutputContainer.OutputParagraphUnit(paragraphUnit);
        }

        private void FlushPendingWhitespace()
        {
            if (_pendingWhitespace.Length == 0)
            {
                return;
            }

            var text = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(_pendingWhitespace.ToString()));
            _pendingWhitespace.Clear();
            _context.OutputContainer.AddTagToCurrentContainer(text);
        }

        private INodeProcessor Initialize(INodeProcessor processor)
        {
            processor.DocumentItemFactory = ItemFactory;
            processor.PropertiesFactory = PropertiesFactory;
            processor.Settings = _settings;
            processor.Context = _context;
            return processor;
        }
    }
}
