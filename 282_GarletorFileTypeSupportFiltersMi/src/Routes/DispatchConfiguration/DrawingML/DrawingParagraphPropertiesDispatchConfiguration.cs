/*
 * Builds, once per instance, the handler list for drawing paragraph properties. It holds the
 * properties route, its dispatch route, and a route given a fixed list of seventeen element names.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Logic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML
{
	internal class DrawingParagraphPropertiesDispatchConfiguration : IDispatchRoutesConfiguration
	{
		/// <summary>
		/// Seventeen qualified names with the a: prefix, passed to MarkEntityAsHandledRoute at
		/// resolve time.
		/// </summary>
		private static readonly string[] KnownEntities =
		{
			"a:buAutoNum", "a:buClr", "a:buClrTx", "a:buFont", "a:buFontTx", "a:buSzPct", "a:buSzPts", "a:buSzTx",
			"a:buChar", "a:defRPr", "a:extLst", "a:lnSpc", "a:buNone", "a:buBlip", "a:spcAft", "a:spcBef", "a:tabLst"
		};

		private readonly Container _container;
		private List<Action<Entity>> _routes;

		public DrawingParagraphPropertiesDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<Action<Entity>> Routes()
		{
			// Unlike most sibling lists, here the named-element route is the final entry. The
			// built list is cached for later calls.
			return _routes ?? (_routes = new List<Action<Entity>>
			{
				_container.Resolve<DrawingParagraphPropertiesRoute>().Handle,
				_container.Resolve<DrawingParagraphPropertiesDispatchRoute>().Handle,
				_container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities).Handle
			});
		}
	}
}
