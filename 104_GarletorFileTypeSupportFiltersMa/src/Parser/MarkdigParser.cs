using System.IO.Abstractions;
using System.Text;
using Markdig;
using Markdig.Syntax;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Parser.Admonitions;
using Garletor.FileTypeSupport.Filters.Markdown.Parser.Extensions;

namespace Garletor.FileTypeSupport.Filters.Markdown.Parser
{
	/// <summary>
	/// Reads a Markdown file with Markdig through the filter's pipeline: the emphasis extras (strikethrough, sub- and superscript, inserted, marked),
	/// task lists, admonitions, pipe tables, user mentions and its own heading and HTML block rendering. The
	/// pipeline is built once and kept in the <see cref="MarkdigContext"/>, so the writer reads the original file back
	/// into the same blocks and renders them with the same extensions.
	/// </summary>
	internal class MarkdigParser : IParser
	{
		private readonly IFileSystem _fileSystem;
		private readonly MarkdigContext _markdigContext;
		private readonly ParserContext _parserContext;

		public MarkdigParser(IFileSystem fileSystem, MarkdigContext markdigContext, ParserContext parserContext)
		{
			_fileSystem = fileSystem;
			_markdigContext = markdigContext;
			_parserContext = parserContext;
		}

		public MarkdownDocument Parse(string filePath)
		{
			// The file's own encoding where the sniffer found one; else its byte order mark, or UTF-8.
			var encoding = _parserContext.OriginalEncoding ?? Encoding.UTF8;
			var markdown = _fileSystem.File.ReadAllText(filePath, encoding);
			return Markdig.Markdown.Parse(markdown, GetPipeline());
		}

		private MarkdownPipeline GetPipeline()
		{
			if (_markdigContext.MarkdownPipeline == null)
			{
				_markdigContext.MarkdownPipeline = new MarkdownPipelineBuilder()
					.UseEmphasisExtras()
					.UseTaskLists()
					.AddExtension(new AdmonitionExtension())
					.AddExtension(new PipeTableExtension())
					.AddExtension(new UserMentionExtension())
					.AddExtension(new HeadingExtension())
					.AddExtension(new HtmlBlockExtension())
					.Build();
			}

			return _markdigContext.MarkdownPipeline;
		}
	}
}
