/*
 * Adds a modern-comment relationship link to an already written slide part. WriteToSlide builds
 * the slide's path inside the target archive folder and loads its XML. It then appends a
 * presentation-namespace extLst holding one ext with a fixed uri, and saves the document back to
 * the same path. The ext carries a commentRel element whose relationship id is "comment" followed
 * by the slide's file name without its extension.
 */
#region Using Directives
using System.Xml.Linq;

using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments
{
	internal class ModernCommentsRelationSlideWriter
	{
		private const string PresentationNamespace = "http://schemas.openxmlformats.org/presentationml/2006/main";
		private const string ModernCommentsNamespace = "http://schemas.microsoft.com/office/powerpoint/2018/8/main";
		private const string RelationshipNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

		private readonly IXmlDocumentService _xmlDocumentService;
		private readonly PowerPointWriterContext _powerPointWriterContext;

		public ModernCommentsRelationSlideWriter(IXmlDocumentService xmlDocumentService, PowerPointWriterContext powerPointWriterContext)
		{
			_xmlDocumentService = xmlDocumentService;
			_powerPointWriterContext = powerPointWriterContext;
		}

		/// <summary>
		/// Example: "slides/slide3.xml" yields slide name "slide3" and relationship id
		/// "commentslide3". The path is expected to be relative to the presentation folder.
		/// </summary>
		public void WriteToSlide(string slideRelativePath)
		{
			var slideName = Path.GetFileNameWithoutExtension(slideRelativePath);
			var slidePath = CreateSlideFilePathForSlide(slideRelativePath);

			XDocument xDocument = _xmlDocumentService.Load(slidePath, false);

			var ext = GetExtElement(slideName);

			var xName = XName.Get("extLst", PresentationNamespace);
			var extLst = new XElement(xName, ext);

			// A new extLst is appended as the last child of the root on every call; existing
			// children are left unchanged.
			xDocument.Root.Add(extLst);

			_xmlDocumentService.Save(xDocument, slidePath);
		}

		private string CreateSlideFilePathForSlide(string slideRelPath)
		{
			var targetFolder = _powerPointWriterContext.WriterInformation.TargetArchiveFolderPath;
			var presentationFolder = _powerPointWriterContext.GetPresentationFolder();

			// Combines the target archive folder, the presentation folder and the slide-relative
			// path into the slide's absolute path.
			return Path.Combine(targetFolder, presentationFolder, slideRelPath);
		}

		private XElement GetExtElement(string slideName)
		{
			XName ns = XName.Get("ext", PresentationNamespace);
			return new XElement(ns,
					new XAttribute("uri", "{6950BFC3-D8DA-4A85-94F7-54DA5524770B}"),
					GetCommentRelElement(slideName));
		}

		private XElement GetCommentRelElement(string slideName)
		{
			var commentRelName = XName.Get("commentRel", ModernCommentsNamespace);
			var relId = XName.Get("id", RelationshipNamespace);
			// The plain xmlns attribute declares the modern-comments namespace as the default
			// namespace on commentRel, and the id attribute is placed in the relationships
			// namespace.
			return new XElement(commentRelName,
								new XAttribute("xmlns", ModernCommentsNamespace),
								new XAttribute(relId, $"comment{slideName}"));
		}
	}
}
