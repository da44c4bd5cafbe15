/*
 * Tracks runs of comment text in the comment text context from a stream of entities. A start tag
 * opens a new run with new run properties, an empty tag is merged as formatting into the current
 * run properties, and an r entity makes the context exit its current container. CanHandle accepts
 * every entity, so this route claims whatever it is offered.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
	internal class RunRoute : IRoute<Entity>
	{
		#region Fields (3)

		private readonly CommentTextContext _commentTextContext;
		/// <summary>
		/// Holds the entity from the latest Handle call so AccumulateFormatting can read it; it is
		/// replaced on every call.
		/// </summary>
		private Entity _entity;
		private readonly RunPropertiesExtractor _runPropertiesExtractor;

		#endregion Fields

		#region Constructors (1)

		public RunRoute(CommentTextContext commentTextContext, RunPropertiesExtractor runPropertiesExtractor)
		{
			_commentTextContext = commentTextContext;
			_runPropertiesExtractor = runPropertiesExtractor;
		}

		#endregion Constructors

		#region Methods (3)

		// Public Methods (2)

		public bool CanHandle(Entity entity)
		{
			return true;
		}

		public void Handle(Entity entity)
		{
			_entity = entity;

			// Empty tags, such as a self-closing formatting element, return here, so they never
			// open a run or exit a container.
			if (entity.IsEmptyTag())
			{
				AccumulateFormatting();
				return;
			}

			// Run and run properties are added in this order for every start tag, whatever its
			// local name.
			if (entity.IsStartTag())
			{
				_commentTextContext.AddNewRun();
				_commentTextContext.AddNewRunProperties();
			}

			// Non-empty entities other than r stop here after any run opening above; for an r
			// entity, start or end, the context's current container is exited.
			if (!entity.LocalNameIs("r"))
			{
				return;
			}

			_commentTextContext.ExitCurrentContainer();
		}

		// Private Methods (1)

		private void AccumulateFormatting()
		{
			RunProperties runProperties = _commentTextContext.CurrentRunProperties;
			_runPropertiesExtractor.ExtractFormattingEntityIntoRunProperties(_entity, runProperties);
		}

		#endregion Methods
	}
}
