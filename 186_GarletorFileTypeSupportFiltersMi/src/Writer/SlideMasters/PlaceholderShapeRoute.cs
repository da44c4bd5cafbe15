/*
 * Rewrites slide-master placeholder (ph) elements so they carry hasCustomPrompt="1" when
 * master-view extraction is on. CanHandle chooses which elements to rewrite. Handle writes the
 * replacement tag straight to the shared markup writer and then marks the entity handled through
 * the dispatch context.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideMasters
{
	internal class PlaceholderShapeRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly DrawingTextWriterContext _drawingTextWriterContext;
		private readonly PowerPointWriterContext _powerPowerPointWriterContext;

		public PlaceholderShapeRoute(DispatchContext dispatchContext, DrawingTextWriterContext drawingTextWriterContext, PowerPointWriterContext powerPowerPointWriterContext)
		{
			_dispatchContext = dispatchContext;
			_drawingTextWriterContext = drawingTextWriterContext;
			_powerPowerPointWriterContext = powerPowerPointWriterContext;
		}

		/// <summary>
		/// Returns true only for a ph element with no hasCustomPrompt attribute, and only while
		/// ExtractPlaceholdersFromMasterViews and ExtractMasterViews are both set. The attribute is
		/// matched by name alone, so any value, even "0", leaves the element alone.
		/// </summary>
		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("ph"))
			{
				return false;
			}

			bool hasCustomPrompt = entity.Attributes.Any(a => a.Name == "hasCustomPrompt");
			bool overrideCustomPrompt = _powerPowerPointWriterContext.Settings.CommonSettings.ExtractPlaceholdersFromMasterViews && _powerPowerPointWriterContext.Settings.CommonSettings.ExtractMasterViews;
			return overrideCustomPrompt && !hasCustomPrompt;
		}

		public void Handle(Entity entity)
		{
			// Every original attribute is copied as written and the flag is appended, so p:ph with
			// type="title" becomes <p:ph type="title" hasCustomPrompt="1"/>. The rebuilt tag is
			// always self-closing.
			string attributes = string.Join(" ", entity.Attributes.Select(a => a.Name + "=\"" + a.Value + "\""));
			string hasCustomPrompt = "hasCustomPrompt=\"1\"";
			string updatedTag = "<" + entity.NamespacePrefix + ":" + entity.LocalName + " " + attributes + " " + hasCustomPrompt + "/>";
			_drawingTextWriterContext.MarkupWriter.Write(updatedTag);
			_dispatchContext.SetEntityHandled();
		}
	}
}
