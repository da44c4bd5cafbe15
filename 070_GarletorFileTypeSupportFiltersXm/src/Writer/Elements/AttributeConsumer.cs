/*
 * Writes one attribute into the start tag being built, through PartialStartTag, so an element's
 * attributes accumulate as the base consumer's dispatch reaches each attribute node. A translated
 * value is rebuilt from the paragraph's markup. An untranslated one comes from the node's stored
 * value with entity markers converted back. The value always lands inside double quotes, which is
 * why text has its quotes turned into &quot;.
 */
using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer.Elements
{
	/// <summary>
	/// Writes an attribute of a start tag: its translation where it was translated, else its value
	/// as it was (an xml:lang value changed as the writer settings say).
	/// </summary>
	public class AttributeConsumer : NodeWriterConsumer<AttributeNode>
	{
		private readonly IEntityMarkerConversionService _entityMarkerConversionService;
		private readonly XmlLangProcessor _xmlLangProcessor;
		/// <summary>
		/// Kept here to read the source and target languages for the xml:lang case.
		/// </summary>
		private readonly XmlWriterContext _xmlWriterContext;

		public AttributeConsumer(ParagraphUnitsWriterContext paragraphUnitsWriterContext, XmlWriterContext xmlWriterContext,
			InlineTagWriter inlineTagWriter, TranslatedEmbeddedContentContext translatedEmbeddedContentContext,
			IEntityMarkerConversionService entityMarkerConversionService, XmlLangProcessor xmlLangProcessor)
			: base(paragraphUnitsWriterContext, xmlWriterContext, inlineTagWriter, translatedEmbeddedContentContext)
		{
			_entityMarkerConversionService = entityMarkerConversionService;
			_xmlLangProcessor = xmlLangProcessor;
			_xmlWriterContext = xmlWriterContext;
		}

		protected override void ReplaceWithTranslatedContent(NodeParagraphUnit nodeParagraphUnit, AttributeNode xmlNode)
		{
			var value = new StringBuilder();
			AppendValue(GetTranslation(nodeParagraphUnit), value);
			WriteAttribute(xmlNode.Name, value.ToString());
		}

		protected override void WriteFallbackElement(AttributeNode xmlNode)
		{
			var value = _entityMarkerConversionService.BackwardEntityMarkersConversion(xmlNode.Value);
			// xml:lang is changed only when both languages are known. With either one null, the
			// value is written as it was.
			if (xmlNode.Name == "xml:lang" && _xmlWriterContext.SourceLanguage != null && _xmlWriterContext.TargetLanguage != null)
			{
				value = _xmlLangProcessor.GetLanguageAttributeValue(value);
			}
			// Only the double quote is escaped here. Other characters stay as the conversion
			// service returned them.
			WriteAttribute(xmlNode.Name, value.Replace("\"", "&quot;"));
		}

		/// <summary>
		/// Text escaped for a double-quoted value; placeholders (entity references) as they are.
		/// </summary>
		private void AppendValue(IEnumerable<IAbstractMarkupData> items, StringBuilder value)
		{
			foreach (var item in items)
			{
				// Items of any other kind add nothing to the value. Text is escaped first and then
				// has its quotes replaced, so a "b" & c becomes a &quot;b&quot; &amp; c.
				switch (item)
				{
					case IText text:
						value.Append(InlineTagWriter.EscapeText(text.Properties.Text).Replace("\"", "&quot;"));
						break;
					case IPlaceholderTag placeholder:
						value.Append(placeholder.Properties.TagContent);
						break;
					// Locked content and other containers are walked recursively, so nested text
					// and placeholders land in the one value string in order.
					case ILockedContent lockedContent:
						AppendValue(lockedContent.Content, value);
						break;
					case IAbstractMarkupDataContainer container:
						AppendValue(container, value);
						break;
				}
			}
		}

		private void WriteAttribute(string name, string escapedValue)
		{
			// The leading space separates this attribute from the tag name or from the previous
			// attribute. escapedValue must already fit inside double quotes.
			XmlNodeWriterService.PartialStartTag(" " + name + "=\"" + escapedValue + "\"");
		}
	}
}
