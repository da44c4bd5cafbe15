/*
 * Builds the mapping from scheme colour names to theme colour types when a start tag named
 * "clrMap" is read. Each attribute goes through three lookups: its name to a SchemeColor, its
 * value to a ColorSchemeIndex, and that index to a theme colour type. Any attribute that fails a
 * step is skipped without error. The pairs that pass every step are added to the shared
 * ThemeContext.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters
{
	internal class ColorSchemeMapRoute : IRoute<Entity>
	{
		/// <summary>
		/// Keys are compared case-sensitively, because the dictionary uses its default comparer.
		/// For example, "folHlink" matches but "FolHlink" does not.
		/// </summary>
		private static readonly IDictionary<string, SchemeColor>
			ColorSchemeMapAttributeNameToSchemeColorValue =
				new Dictionary<string, SchemeColor>
				{
				    {"bg1", SchemeColor.Bg1},
				    {"tx1", SchemeColor.Tx1},
				    {"bg2", SchemeColor.Bg2},
				    {"tx2", SchemeColor.Tx2},
				    {"accent1", SchemeColor.Accent1},
				    {"accent2", SchemeColor.Accent2},
				    {"accent3", SchemeColor.Accent3},
				    {"accent4", SchemeColor.Accent4},
				    {"accent5", SchemeColor.Accent5},
				    {"accent6", SchemeColor.Accent6},
				    {"hlink", SchemeColor.Hlink},
				    {"folHlink", SchemeColor.FolHlink}
				};

		private readonly ThemeContext _themeContext;

		public ColorSchemeMapRoute(ThemeContext themeContext)
		{
			_themeContext = themeContext;
		}

		public bool CanHandle(Entity entity)
		{
			// End tags are rejected, so a "clrMap" element's attributes are read once, from its
			// start tag.
			if (!entity.LocalNameIs("clrMap") || entity.IsEndTag())
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			foreach (var attribute in entity.Attributes)
			{
				MapSchemeColor(attribute);
			}
		}

		private void MapSchemeColor(Core.Infrastructure.MarkupReader.Attribute attribute)
		{
			// An unknown attribute name is ignored rather than treated as an error.
			if (!ColorSchemeMapAttributeNameToSchemeColorValue.TryGetValue(attribute.Name, out var schemeColor))
				return;

			if (!ColorSchemeIndex.TryParse(attribute.Value, out var colorSchemeIndex))
				return;

			// A value can parse as an index and still be dropped if DrawingConstants has no theme
			// colour type for that index.
			if (!DrawingConstants.ColorSchemeIndexToThemeColorType.TryGetValue(colorSchemeIndex, out var themeColorType))
				return;

			_themeContext.AddColorMapping(schemeColor, themeColorType);
		}
	}
}
