/*
 * Turns the output of SubtitlesWriter into a single HTML preview page. SetFileProperties writes
 * the doctype, the head with embedded or linked styles and scripts, optional video controls and an
 * open "textual-view" div. The base writer then emits paragraph units into it with "<br/>" line
 * breaks and entity-escaped text. FileComplete writes the remaining blocks, closes the div, adds
 * player scripts for the chosen mode, closes the page and disposes. TTML input gets an
 * unsupported-preview page instead, after which paragraphs are ignored and FileComplete only
 * disposes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.Subtitles.Constants;
using Garletor.FileTypeSupport.Filters.Subtitles.Preview;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Writer.Preview
{
	internal class SubtitlesPreviewWriter : SubtitlesWriter
	{
		/// <summary>
		/// Kept so SetFileProperties can switch on entity escaping after the base setup.
		/// </summary>
		private readonly ParagraphPreviewWriterVisitor _paragraphPreviewWriterVisitor;
		/// <summary>
		/// Computed once in the constructor and written into the generator meta tag.
		/// </summary>
		private readonly string _generatorVersionString;
		private readonly PreviewWritingMode _previewWritingMode;
		/// <summary>
		/// Set for TTML input, making ProcessParagraphUnit a no-op and reducing FileComplete to
		/// Dispose.
		/// </summary>
		private bool _isUnsupportedPreview;

		/// <summary>
		/// TextOnly writes no video controls or player scripts. The two video modes differ in which
		/// player assets are inlined from resources and which are referenced externally.
		/// </summary>
		public enum PreviewWritingMode
		{
			TextOnly,
			VideoPreviewForStudio,
			VideoPreviewForUniversalEditor
		}

		public SubtitlesPreviewWriter(WriterService writerService, ParagraphPreviewWriterVisitor paragraphPreviewWriterVisitor, PreviewWritingMode previewWritingMode)
			: base(writerService, paragraphPreviewWriterVisitor)
		{
			_paragraphPreviewWriterVisitor = paragraphPreviewWriterVisitor;
			_generatorVersionString = GetAssemblyNameAndVersion();
			_previewWritingMode = previewWritingMode;
		}

		#region Overridden

		/// <summary>
		/// Each output line break becomes "&lt;br/&gt;" plus a newline, so it renders as a break
		/// while the HTML source stays readable.
		/// </summary>
		protected override string GetLineBreakType(IFileProperties fileProperties)
		{
			return "<br/>" + Environment.NewLine;
		}

		/// <summary>
		/// Ignores the file properties and BOM flag and always writes UTF-8, matching the charset
		/// meta tag in the head.
		/// </summary>
		protected override Encoding GetTargetEncoding(IFileProperties fileProperties, bool hasUtf8Bom)
		{
			//write HTML with UTF-8
			return Encoding.UTF8;
		}

		public override void SetFileProperties(IFileProperties fileInfo)
		{
			// The extension is taken from the input path with its leading dot and checked against
			// TtmlConstants.TtmlExtensions.
			var extension = Path.GetExtension(fileInfo.FileConversionProperties.InputFilePath);
			if (TtmlConstants.TtmlExtensions.Contains(extension))
			{
                _isUnsupportedPreview = true;
				// Writes the unsupported page to the output path and returns before the base setup
				// and before this class writes any HTML.
				HelperService.CreateUnsupportedPreviewHtmlPage(OutputFileProperties.OutputFilePath, "Real time preview is not supported for the TTML files.");
				return;
			}

			base.SetFileProperties(fileInfo);

			// Escaping HTML special characters as entities makes subtitle text such as "<b>" show
			// literally instead of being parsed as markup.
			_paragraphPreviewWriterVisitor.EscapeHtmlSpecialCharsAsEntities = true;
			SubtitleLineSeparator = "\n";

			StreamWriter.WriteLine("<!DOCTYPE html>");
			StreamWriter.WriteLine("<html>");

			WriteHtmlHead();

			StreamWriter.WriteLine("<body>");

			if (_previewWritingMode != PreviewWritingMode.TextOnly)
			{
				WriteElementsForVideoPreview();
			}

			// Left open on purpose; FileComplete closes it after the remaining blocks are written.
			StreamWriter.WriteLine("<div id=\"textual-view\">");
		}

		#endregion

		private void WriteHtmlHead()
		{
			StreamWriter.WriteLine("<head>");
			StreamWriter.WriteLine("<meta charset=\"UTF-8\">");
			StreamWriter.WriteLine("<meta http-equiv=\"X-UA-Compatible\" content=\"IE=edge\">");
			StreamWriter.WriteLine("<meta name=\"generator\" content=\"" + _generatorVersionString + "\">");
			// Studio mode inlines the video.js stylesheet from resources, while Universal Editor
			// mode links it externally. styles.css and script.js are inlined in every mode.
			if (_previewWritingMode == PreviewWritingMode.VideoPreviewForStudio)
			{
				WriteStyleFromResource("video-js.css");	
			}
			else if (_previewWritingMode == PreviewWritingMode.VideoPreviewForUniversalEditor)
			{
				StreamWriter.WriteLine("<link href=\"https://vjs.zencdn.net/7.8.2/video-js.css\" rel=\"stylesheet\" />");
			}
			WriteStyleFromResource("styles.css");
			WriteScriptFromResource("script.js");
			StreamWriter.WriteLine("</head>");
		}

		private void WriteElementsForVideoPreview()
		{
			// The extra icon class is added only in Universal Editor mode; otherwise an empty
			// string is appended.
			string iconsClass = _previewWritingMode == PreviewWritingMode.VideoPreviewForUniversalEditor ? "icon-btn-ue" : "";
			StreamWriter.WriteLine("<div id=\"video-opener\">");
			StreamWriter.Write("<button onclick=\"showFileChooser()\" class=\"btn icon-btn " + iconsClass + "\">");
			WriteResourceContent("icon_open.svg");
			StreamWriter.WriteLine("</button>");
			StreamWriter.WriteLine("<label>");
			StreamWriter.WriteLine("URL:");
			StreamWriter.WriteLine("<input id=\"video-url\" type=\"text\" style=\"width: 300px;\" />");
			StreamWriter.WriteLine("<button onclick=\"showFromUrl()\" class=\"btn\">OK</button>");
			StreamWriter.WriteLine("</label>");
			StreamWriter.WriteLine("</div>");

			StreamWriter.Write("<div id=\"video-closer\">");
			StreamWriter.Write("<button onclick=\"disposePlayer()\" class=\"btn icon-btn " + iconsClass + "\">");
			WriteResourceContent("icon_close.svg");
			StreamWriter.WriteLine("</button></div>");

			// The video area starts hidden.
			StreamWriter.WriteLine("<div id=\"video-container\" style=\"display: none;\">");
			StreamWriter.WriteLine("  <div id=\"video-wrapper\"></div>");
			StreamWriter.WriteLine("  <div id=\"current-cue-container\"><span id=\"current-cue\"></span></div>");
			StreamWriter.WriteLine("</div>");
		}

		public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
		{
			if (_isUnsupportedPreview)
			{
				return;
			}
			base.ProcessParagraphUnit(paragraphUnit);
		}

		public override void FileComplete()
		{
            if (_isUnsupportedPreview)
            {
				Dispose();
				return;
			}

			// Flushes pending blocks before the div closes, so the last cues stay inside
			// "textual-view".
			WriteRemainingBlocks();

			StreamWriter.WriteLine();

			StreamWriter.WriteLine("</div>");

			// Scripts come after the content. Studio mode inlines three scripts, while Universal
			// Editor mode references two externally and inlines only the Vimeo one.
			if (_previewWritingMode == PreviewWritingMode.VideoPreviewForStudio)
			{
				WriteScriptFromResource("video.js");
				WriteScriptFromResource("Youtube.min.js");
				WriteScriptFromResource("videojs-vimeo.umd.js");
			}
			else if (_previewWritingMode == PreviewWritingMode.VideoPreviewForUniversalEditor)
			{
				StreamWriter.WriteLine("<script src=\"https://vjs.zencdn.net/7.8.2/video.js\"></script>");
				StreamWriter.WriteLine("<script src=\"https://cdnjs.cloudflare.com/ajax/libs/videojs-youtube/2.6.1/Youtube.min.js\"></script>");
				WriteScriptFromResource("videojs-vimeo.umd.js");	
			}

			StreamWriter.WriteLine("</body>");
			StreamWriter.WriteLine("</html>");

			// Dispose ends the writer, so FileComplete must be the last call made on it.
			Dispose();
		}

		private void WriteStyleFromResource(string fileName)
		{
			StreamWriter.WriteLine("<style type=\"text/css\">");
			WriteResourceContent(fileName);
			StreamWriter.WriteLine("</style>");
		}

		private void WriteScriptFromResource(string fileName)
		{
			StreamWriter.WriteLine("<script type=\"text/javascript\" language=\"javascript\">");
			WriteResourceContent(fileName);
			StreamWriter.WriteLine("</script>");
		}

		private void WriteResourceContent(string fileName)
		{
			// The resource name is a fixed namespace prefix plus the file name. If no such
			// resource exists, nothing is written, and the surrounding style or script element
			// stays empty.
			var resourceName = "Garletor.FileTypeSupport.Filters.Subtitles.Preview.WebResources." + fileName;
			var s = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
			if (s == null)
			{
				return;
			}

			using (var reader = new StreamReader(s))
			{
				StreamWriter.Write(reader.ReadToEnd());
			}
		}

		private string GetAssemblyNameAndVersion()
		{
			var assembly = Assembly.GetExecutingAssembly();
			var name = assembly.GetName().Name;
			// Reads the file version from the assembly's location on disk; the result is the
			// assembly name, a space and that version.
			var info = FileVersionInfo.GetVersionInfo(assembly.Location);
			return name + " " + info.FileVersion;
		}
	}
}
