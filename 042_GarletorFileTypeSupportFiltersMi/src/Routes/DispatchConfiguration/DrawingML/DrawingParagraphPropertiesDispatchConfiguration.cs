/*
 * Builds, once per instance, the ordered route list for DrawingML paragraph-property markup. The
 * list holds a paragraph-properties route, its dispatch route, and a route given the fixed set of
 * bullet, spacing, tab and default-run element names in KnownEntities.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML
{
	using System.Collections.Generic;

	using Core.Infrastructure;
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;
	using Core.Routes.DispatchConfiguration;
	using Parser;
	using Parser.DrawingML;

	internal class DrawingParagraphPropertiesDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _routes;

		public DrawingParagraphPropertiesDispatchConfiguration(Container container)
		{
			_container = container;
		}

		/// <summary>
		/// This array is static and shared by every instance. It is passed by reference to the
		/// resolved route, so editing it here changes what that route receives.
		/// </summary>
		private static readonly string[] KnownEntities = new[]
		{
			"a:buAutoNum",
			"a:buClr",
			"a:buClrTx",
			"a:buFont",
			"a:buFontTx",
			"a:buSzPct",
			"a:buSzPts",
			"a:buSzTx",
			"a:buChar",
			"a:defRPr",
			"a:extLst",
			"a:lnSpc",
			"a:buNone",
			"a:buBlip",
			"a:spcAft",
			"a:spcBef",
			"a:tabLst",
		};

		/// <summary>
		/// The first call resolves the three routes from _container and caches the list. Later
		/// calls return that same list object, so any change a caller makes to it persists.
		/// </summary>
		public List<IRoute<Entity>> Routes()
		{
			return _routes ?? (_routes = new List<IRoute<Entity>>
			{
				_container.Resolve<DrawingParagraphPropertiesRoute>(),
				_container.Resolve<DrawingParagraphPropertiesDispatchRoute>(),
				_container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities)
			});
		}
	}
}
