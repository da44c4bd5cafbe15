using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer
{
	/// <summary>
	/// Writes a node of the original document to the target: a node no paragraph unit stands for
	/// is written as it is (WriteFallbackElement); the first node of a paragraph unit's nodes is
	/// replaced by its translation (for a unit that marks embedded content, by the translated
	/// embedded content); the unit's other nodes are not written.
	/// </summary>
	public abstract class NodeWriterConsumer<T> : Consumer<XmlNodeMessage<T>> where T : XmlNode
	{
		private readonly ParagraphUnitsWriterContext _paragraphUnitsWriterContext;
		private readonly XmlWriterContext _xmlWriterContext;
		private readonly InlineTagWriter _inlineTagWriter;
		private readonly TranslatedEmbeddedContentContext _translatedEmbeddedContentContext;

		protected NodeWriterConsumer(ParagraphUnitsWriterContext paragraphUnitsWriterContext, XmlWriterContext xmlWriterContext,
			InlineTagWriter inlineTagWriter, TranslatedEmbeddedContentContext translatedEmbeddedContentContext)
		{
			_paragraphUnitsWriterContext = paragraphUnitsWriterContext;
			_xmlWriterContext = xmlWriterContext;
			_inlineTagWriter = inlineTagWriter;
			_translatedEmbeddedContentContext = translatedEmbeddedContentContext;
		}

		protected IXmlNodeWriterService XmlNodeWriterService => _xmlWriterContext.XmlNodeWriterService;

		protected InlineTagWriter InlineTagWriter => _inlineTagWriter;

		protected override void Consume(XmlNodeMessage<T> message)
		{
			var node = message.XmlNode;
			var nodeParagraphUnit = _paragraphUnitsWriterContext.GetParagraphUnitContaining(node.Id);
			if (nodeParagraphUnit == null)
			{
				WriteFallbackElement(node);
				return;
			}
			if (nodeParagraphUnit.StartsWith(node.Id))
			{
				ReplaceWithTranslatedContent(nodeParagraphUnit, node);
			}
		}

		protected virtual void ReplaceWithTranslatedContent(NodeParagraphUnit nodeParagraphUnit, T xmlNode)
		{
			if (nodeParagraphUnit.IsMarkerForEmbeddedContent())
			{
				if (_translatedEmbeddedContentContext.TryGetTranslatedContent(nodeParagraphUnit, out var translatedContent))
				{
					XmlNodeWriterService.WriteRawXml(translatedContent);
				}
				return;
			}
			_inlineTagWriter.WriteParagraph(GetTranslation(nodeParagraphUnit));
		}

		/// <summary>
		/// The target of the unit, or its source while it has no target.
		/// </summary>
		protected static Framework.BilingualApi.IParagraph GetTranslation(NodeParagraphUnit nodeParagraphUnit)
		{
			var paragraphUnit = nodeParagraphUnit.ParagraphUnit;
			return paragraphUnit.Target != null && paragraphUnit.Target.Count > 0 ? paragraphUnit.Target : paragraphUnit.Source;
		}

		protected abstract void WriteFallbackElement(T xmlNode);
	}
}
