/*
 * Reacts to a b element under rPr by having RunPropertiesExtractor add bold formatting to the run
 * properties the comment text context holds as current. It is listed in
 * RunPropertiesDispatchConfiguration, so it is consulted while an rPr element's routes are active.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
	internal class RunPropertiesBoldRoute : IRoute<Entity>
	{
		#region Fields (2)

		private readonly CommentTextContext _commentTextContext;
		private readonly RunPropertiesExtractor _runPropertiesExtractor;

		#endregion Fields

		#region Constructors (1)

		public RunPropertiesBoldRoute(CommentTextContext commentTextContext, RunPropertiesExtractor runPropertiesExtractor)
		{
			_commentTextContext = commentTextContext;
			_runPropertiesExtractor = runPropertiesExtractor;
		}

		#endregion Constructors

		#region Methods (2)

		// Public Methods (2)

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("b"))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The target is whatever CurrentRunProperties refers to at the moment of the call; the
		/// route keeps no state between calls.
		/// </summary>
		public void Handle(Entity entity)
		{
			_runPropertiesExtractor.AddBoldFormatting(entity, _commentTextContext.CurrentRunProperties);
		}

		#endregion Methods
	}
}
