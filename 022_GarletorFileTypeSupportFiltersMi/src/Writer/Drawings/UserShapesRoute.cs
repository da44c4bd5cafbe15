/*
 * Makes sure the DrawingML main namespace has a prefix when a userShapes part is written. On the
 * userShapes start tag it collects the declared namespaces into a map. If none of them is the
 * DrawingML main namespace, it picks one to match the chart namespace, maps it to prefix "a", and
 * writes a clone of the tag that declares it. In every case the map is set on the markup writer so
 * later written markup can use the prefix.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings
{
	internal class UserShapesRoute : IRoute<Entity>
	{
		private const string DrawingMlNamespacePrefix = "a";

		private readonly DispatchContext _dispatchContext;
		private readonly DrawingWriterContext _drawingWriterContext;
		private readonly XmlNamespaceService _xmlNamespaceService;

		public UserShapesRoute(DispatchContext dispatchContext, DrawingWriterContext drawingWriterContext, XmlNamespaceService xmlNamespaceService)
		{
			_dispatchContext = dispatchContext;
			_drawingWriterContext = drawingWriterContext;
			_xmlNamespaceService = xmlNamespaceService;
		}

		public bool CanHandle(Entity entity)
		{
			// Only the userShapes start tag holds the namespace declarations, so end tags are
			// rejected.
			if (!entity.LocalNameIs("userShapes") || entity.IsEndTag()) return false;

			return true;
		}

		public void Handle(Entity entity)
		{
			IDictionary<string, string> namespaceMappings = _xmlNamespaceService.ExtractNamespacesAndPrefixes(entity);
			XmlNamespaceMap namespaceMap = new XmlNamespaceMap(namespaceMappings);

			var drawingMlNamespace = namespaceMap.GetDrawingMLNamespace();

			if (string.IsNullOrEmpty(drawingMlNamespace))
			{
				// Only needed when the tag declares no DrawingML main namespace; an existing
				// declaration is kept and the tag is not rewritten.
				drawingMlNamespace = DetermineDrawingMlNamespace(namespaceMap);

				namespaceMap.AddMapping(drawingMlNamespace, DrawingMlNamespacePrefix);
				WriteDrawingNamespaceAttribute(entity, drawingMlNamespace);
			}

			// Set whether or not the tag was rewritten, so markup written after it resolves
			// prefixes against this part's namespaces.
			_drawingWriterContext.MarkupWriter.XmlNamespaceMap = namespaceMap;
		}

		private static string DetermineDrawingMlNamespace(XmlNamespaceMap namespaceMap)
		{
			string chartNamespace = namespaceMap.GetDrawingMLChartNamespace();

			// The transitional chart namespace selects the transitional DrawingML main namespace;
			// any other value, including a missing or strict chart namespace, selects the strict
			// one.
			return chartNamespace == "http://schemas.openxmlformats.org/drawingml/2006/chart"
				? "http://schemas.openxmlformats.org/drawingml/2006/main"
				: "http://purl.oclc.org/ooxml/drawingml/main";
		}

		private void WriteDrawingNamespaceAttribute(Entity entity, string drawingMlNamespace)
		{
			Entity updatedEntity = entity.Clone();

			var drawingNamespaceAttribute = _xmlNamespaceService.BuildNamespaceAttribute(DrawingMlNamespacePrefix, drawingMlNamespace);
			// Adds the xmlns declaration for prefix "a" to the clone, so the written tag declares
			// the namespace that was just mapped.
			updatedEntity.AddAttribute(drawingNamespaceAttribute.Name, drawingNamespaceAttribute.Value);

			_drawingWriterContext.MarkupWriter.Write(updatedEntity.ToString());

			// Marked handled after the clone is written, so the clone is this tag's output.
			_dispatchContext.SetEntityHandled();
		}
	}
}
