/*
 * Copies leaf values of an element definition onto the definition currently being parsed. The tag
 * is always kept, while banner text and its location are kept only when element-definition
 * processing is enabled.
 */
using System;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ElementDefinitions
{
	internal class ElementDefInnerEntitiesRoute : FilterRoute<MifEntity>
	{
		//  Fields --------------------------------------------------------------

		private readonly ElementDefParsingContext _context;
		private readonly FrameMakerSettingsContext _frameMakerSettingsContext;


		//  Constructors --------------------------------------------------------

		public ElementDefInnerEntitiesRoute(ElementDefParsingContext context, FrameMakerSettingsContext frameMakerSettingsContext)
		{
			_context = context;
			_frameMakerSettingsContext = frameMakerSettingsContext;
		}


		//  Methods -------------------------------------------------------------

		protected override bool CanHandle(MifEntity message)
		{
			// All leaf tags are accepted; names other than EDTag and EDBannerText pass through the
			// switch without effect.
			return message.Type == EntityType.LeafTag;
		}

		protected override void Handle(MifEntity message)
		{
			switch (message.Name)
			{
			case "EDTag":
				// CurrentElementDef must already be set in the shared parsing context, or this
				// assignment throws.
				_context.CurrentElementDef.EdTag = message.Value;
				break;
			case "EDBannerText":
				if (_frameMakerSettingsContext.CommonSettings.ProcessElementDefinitions)
				{
					_context.CurrentElementDef.BannerText = message.Value;
					_context.CurrentElementDef.BannerTextLocation = message.Location;
				}
				break;
			}
		}
	}
}
