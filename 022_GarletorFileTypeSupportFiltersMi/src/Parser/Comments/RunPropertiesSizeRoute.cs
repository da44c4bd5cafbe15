/*
 * Handles an sz element under rPr: AddSizeFormatting on the injected extractor sets the size on
 * the comment text context's current run properties.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
	internal class RunPropertiesSizeRoute : IRoute<Entity>
	{
		#region Fields (2)

		private readonly CommentTextContext _commentTextContext;
		private readonly RunPropertiesExtractor _runPropertiesExtractor;

		#endregion Fields

		#region Constructors (1)

		public RunPropertiesSizeRoute(CommentTextContext commentTextContext, RunPropertiesExtractor runPropertiesExtractor)
		{
			_commentTextContext = commentTextContext;
			_runPropertiesExtractor = runPropertiesExtractor;
		}

		#endregion Constructors

		#region Methods (2)

		// Public Methods (2)

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("sz"))
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			// Any parsing of the size value happens inside the extractor; this route passes the
			// raw entity through, along with the run properties current at the time of the call.
			_runPropertiesExtractor.AddSizeFormatting(entity, _commentTextContext.CurrentRunProperties);
		}

		#endregion Methods
	}
}
