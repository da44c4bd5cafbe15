using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Services
{
	/// <summary>
	/// Turns what the parser gathered for the current structure into a paragraph unit and sends it
	/// on. A paragraph unit records in its default context which nodes of the document it stands
	/// for, so the writer can put the translation there. Content without text to translate is not
	/// sent: the writer keeps those nodes as they are.
	/// </summary>
	public class ParagraphUnitOutputService
	{
		public const string StartNodeIdMetadataKey = "XmlStartNodeId";
		public const string EndNodeIdMetadataKey = "XmlEndNodeId";
		private const string WhitespaceMetadataKey = "WhitespaceHandling";
		private const string DefaultContextType = "garletor:paragraph";

		private readonly XmlParserContext _xmlParserContext;
		private readonly ParagraphUnitGenerator _paragraphUnitGenerator;
		private readonly IGarletorFrameworkService _garletorFrameworkService;
		private readonly WhitespaceHandlingContext _whitespaceHandlingContext;

		public ParagraphUnitOutputService(XmlParserContext xmlParserContext, ParagraphUnitGenerator paragraphUnitGenerator,
			IGarletorFrameworkService garletorFrameworkService, WhitespaceHandlingContext whitespaceHandlingContext)
		{
			_xmlParserContext = xmlParserContext;
			_paragraphUnitGenerator = paragraphUnitGenerator;
			_garletorFrameworkService = garletorFrameworkService;
			_whitespaceHandlingContext = whitespaceHandlingContext;
		}

		public void OutputParagraphUnitForCurrentStructure()
		{
			var container = _xmlParserContext.GetBaseContainer();
			if (container == null || _xmlParserContext.FirstNodeIdInCurrentStructure == null || !HasTextToTranslate(container))
			{
				return;
			}

			var paragraphUnit = _paragraphUnitGenerator.CreateParagraphUnit();
			container.MoveAllItemsTo(paragraphUnit.Source);

			AddNodeRange(paragraphUnit, _xmlParserContext.FirstNodeIdInCurrentStructure, _xmlParserContext.LastNodeIdInCurrentStructure);
			paragraphUnit.SetDefaultContextMetadata(WhitespaceMetadataKey,
				WhitespaceHandlingHelper.BuildWhitespaceMetadata(_whitespaceHandlingContext.InheritWhitespaceSetting()));
			AddComments(paragraphUnit, _xmlParserContext.CommentsForCurrentStructure);

			_garletorFrameworkService.Output.ProcessParagraphUnit(paragraphUnit);
		}

		/// <summary>
		/// Sends a structure paragraph unit that stands for the nodes from first to last; embedded
		/// content sent to a processor is written back in its place.
		/// </summary>
		public void OutputStructureParagraphUnit(XmlNodes.INodeIdentifier firstNodeId, XmlNodes.INodeIdentifier lastNodeId)
		{
			var paragraphUnit = _garletorFrameworkService.CreateStructureParagraphUnit();
			AddNodeRange(paragraphUnit, firstNodeId, lastNodeId);
			_garletorFrameworkService.Output.ProcessParagraphUnit(paragraphUnit);
		}

		private void AddNodeRange(IParagraphUnit paragraphUnit, XmlNodes.INodeIdentifier firstNodeId, XmlNodes.INodeIdentifier lastNodeId)
		{
			EnsureDefaultContext(paragraphUnit);
			paragraphUnit.SetDefaultContextMetadata(StartNodeIdMetadataKey, firstNodeId.ToMetadataValue());
			paragraphUnit.SetDefaultContextMetadata(EndNodeIdMetadataKey, (lastNodeId ?? firstNodeId).ToMetadataValue());
		}

		private void EnsureDefaultContext(IParagraphUnit paragraphUnit)
		{
			if (paragraphUnit.Properties.Contexts == null)
			{
				paragraphUnit.Properties.Contexts = _garletorFrameworkService.CreateContextProperties();
			}
			if (paragraphUnit.Properties.Contexts.Contexts.Count == 0)
			{
				paragraphUnit.Properties.Contexts.Contexts.Add(_garletorFrameworkService.CreateContextInfo(DefaultContextType));
			}
		}

		/// <summary>
		/// The comments that XPath rules gave the open elements become the paragraph's comments.
		/// </summary>
		private void AddComments(IParagraphUnit paragraphUnit, List<string> comments)
		{
			if (comments == null || comments.Count == 0)
			{
				return;
			}
			if (paragraphUnit.Properties.Comments == null)
			{
				paragraphUnit.Properties.Comments = _garletorFrameworkService.CreateCommentProperties();
			}
			foreach (var comment in comments)
			{
				paragraphUnit.Properties.Comments.Add(_garletorFrameworkService.CreateComment(comment));
			}
		}

		/// <summary>
		/// True when the container holds text other than whitespace outside locked content.
		/// </summary>
		private static bool HasTextToTranslate(IEnumerable<IAbstractMarkupData> container)
		{
			foreach (var item in container)
			{
				switch (item)
				{
					case IText text when !string.IsNullOrWhiteSpace(text.Properties.Text):
						return true;
					case ILockedContent _:
						continue;
					case IAbstractMarkupDataContainer inner when HasTextToTranslate(inner):
						return true;
				}
			}
			return false;
		}
	}
}
