/*
 * Reads the indexed attribute of a color element, looks that index up in the styles context's
 * indexed colors and stores the resulting FontColor on the comment text context's current run
 * properties.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
	internal class RunPropertiesColorRoute : IRoute<Entity>
	{
		#region Fields (2)

		private readonly CommentTextContext _commentTextContext;
		private readonly StylesContext _stylesContext;

		#endregion Fields

		#region Constructors (1)

		public RunPropertiesColorRoute(CommentTextContext commentTextContext, StylesContext stylesContext)
		{
			_commentTextContext = commentTextContext;
			_stylesContext = stylesContext;
		}

		#endregion Constructors

		#region Methods (2)

		// Public Methods (2)

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("color"))
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			FontColor color = new FontColor();
			string indexString = entity.GetAttributeValue("indexed");
			// A missing or empty indexed attribute ends the call with the run properties
			// unchanged; a color given only through other attributes is not read here.
			if (string.IsNullOrEmpty(indexString))
			{
				return;
			}

			// int.Parse throws on text that is not a whole number or lies outside the int range,
			// so such input never reaches the run properties.
			int index = int.Parse(indexString);

			string indexColor;
			// Example: indexed="12" gives index 12; if the styles context has entry 12, Rgb takes
			// its string, otherwise the fixed fallback "000000"; Indexed keeps 12 either way.
			color.Rgb = _stylesContext.TryGetIndexedColor(index, out indexColor) ? indexColor : "000000";
			color.Indexed = index;
			// Replaces any color set earlier on the same run properties.
			_commentTextContext.CurrentRunProperties.Color = color;
		}

		#endregion Methods
	}
}
