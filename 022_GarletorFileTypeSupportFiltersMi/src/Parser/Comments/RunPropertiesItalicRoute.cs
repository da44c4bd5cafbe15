/*
 * Handles an i element under rPr by adding italic formatting to the comment text context's current
 * run properties.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
	internal class RunPropertiesItalicRoute : IRoute<Entity>
	{
		#region Fields (1)

		private readonly CommentTextContext _commentTextContext;

		#endregion Fields

		#region Constructors (1)

		/// <summary>
		/// Only the comment text context is injected, since the italic helper is called as a static
		/// member of RunPropertiesExtractor rather than through an injected instance.
		/// </summary>
		public RunPropertiesItalicRoute(CommentTextContext commentTextContext)
		{
			_commentTextContext = commentTextContext;
		}

		#endregion Constructors

		#region Methods (2)

		// Public Methods (2)

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("i"))
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			RunPropertiesExtractor.AddItalicFormatting(entity, _commentTextContext.CurrentRunProperties);
		}

		#endregion Methods
	}
}
