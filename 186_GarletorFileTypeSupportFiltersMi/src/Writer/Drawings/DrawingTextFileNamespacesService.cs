/*
 * Makes sure the root entity of a drawing text file declares the DrawingML namespace. It reads the
 * root's namespace declarations. If none maps DrawingML, it chooses the variant that matches the
 * PresentationML namespace, writes a clone of the root with an added "a" prefix declaration, and
 * marks the entity handled. That flag makes a fallback writer sharing the DispatchContext skip the
 * original root. Finally it gives the markup writer a namespace map built from the extracted
 * prefixes.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings
{
	internal class DrawingTextFileNamespacesService
	{
		private const string DrawingMlNamespacePrefix = "a";

		private readonly DispatchContext _dispatchContext;
		private readonly DrawingTextWriterContext _drawingTextWriterContext;
		private readonly XmlNamespaceService _xmlNamespaceService;

		public DrawingTextFileNamespacesService(
			DispatchContext dispatchContext,
			DrawingTextWriterContext drawingTextWriterContext,
			XmlNamespaceService xmlNamespaceService)
		{
			_dispatchContext = dispatchContext;
			_drawingTextWriterContext = drawingTextWriterContext;
			_xmlNamespaceService = xmlNamespaceService;
		}

		public void HandleXmlNamespaces(Entity rootEntity)
		{
			IDictionary<string, string> namespacesAndPrefixes =
				_xmlNamespaceService.ExtractNamespacesAndPrefixes(rootEntity);
			var namespaceMap = new XmlNamespaceMap(namespacesAndPrefixes);
			string drawingMlNamespace = namespaceMap.GetDrawingMLNamespace();

			// The root is only rewritten when DrawingML is absent. If it is already declared, the
			// root is left for other handlers.
			if (string.IsNullOrEmpty(drawingMlNamespace))
			{
				drawingMlNamespace = DetermineDrawingMlNamespace(namespaceMap);
				namespaceMap.AddMapping(drawingMlNamespace, DrawingMlNamespacePrefix);
				WriteDrawingNamespaceAttribute(rootEntity, drawingMlNamespace);
			}

			_drawingTextWriterContext.MarkupWriter.XmlNamespaceMap = new XmlNamespaceMap(namespacesAndPrefixes);
		}

		/// <summary>
		/// The transitional PresentationML namespace yields the transitional DrawingML namespace.
		/// Any other value, including none, yields the strict DrawingML namespace.
		/// </summary>
		private static string DetermineDrawingMlNamespace(XmlNamespaceMap namespaceMap)
		{
			string presentationMlNamespace = namespaceMap.GetPresentationMLNamespace();

			if (presentationMlNamespace == "http://schemas.openxmlformats.org/presentationml/2006/main")
			{
				return "http://schemas.openxmlformats.org/drawingml/2006/main";
			}

			return "http://purl.oclc.org/ooxml/drawingml/main";
		}

		private void WriteDrawingNamespaceAttribute(
			Entity entity,
			string drawingMlNamespace)
		{
			// The declaration is added to a clone, so the entity passed in keeps its original
			// attributes.
			Entity clone = entity.Clone();
			Attribute drawingNamespaceAttribute = _xmlNamespaceService
				.BuildNamespaceAttribute(DrawingMlNamespacePrefix, drawingMlNamespace);

			clone.AddAttribute(drawingNamespaceAttribute.Name, drawingNamespaceAttribute.Value);

			_drawingTextWriterContext.MarkupWriter.Write(clone.ToString());
			// Must follow the write, so that later handlers of this entity see it as already
			// emitted.
			_dispatchContext.SetEntityHandled();
		}
	}
}
