/*
 * Handles a vertAlign element under rPr by passing it to the extractor's
 * AddTextPositionFormatting, which records the text position on the comment text context's current
 * run properties.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
	internal class RunPropertiesVertAlignRoute : IRoute<Entity>
	{
		#region Fields (2)

		private readonly CommentTextContext _commentTextContext;
		private readonly RunPropertiesExtractor _runPropertiesExtractor;

		#endregion Fields

		#region Constructors (1)

		public RunPropertiesVertAlignRoute(CommentTextContext commentTextContext, RunPropertiesExtractor runPropertiesExtractor)
		{
			_commentTextContext = commentTextContext;
			_runPropertiesExtractor = runPropertiesExtractor;
		}

		#endregion Constructors

		#region Methods (2)

		// Public Methods (2)

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("vertAlign"))
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			// The route reads no attribute itself; the extractor gets the whole entity and the run
			// properties current at this moment.
			_runPropertiesExtractor.AddTextPositionFormatting(entity, _commentTextContext.CurrentRunProperties);
		}

		#endregion Methods
	}
}
