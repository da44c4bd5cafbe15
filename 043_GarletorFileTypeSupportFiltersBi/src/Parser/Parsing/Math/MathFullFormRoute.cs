/*
 * Stores the MathFullForm leaf tag's name, value and location as a MathFullForm on the math
 * container in progress.
 */
#region Using Directives
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
#endregion

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Math
{
	internal class MathFullFormRoute : FilterRoute<MifEntity>
	{
		private readonly MathParsingContext _mathParsingContext;

		public MathFullFormRoute(MathParsingContext mathParsingContext)
		{
			_mathParsingContext = mathParsingContext;
		}

		protected override bool CanHandle(MifEntity message)
		{
			// Ordinal, case-sensitive comparison with the type name, so only the exact tag
			// MathFullForm matches.
			return message.Type == EntityType.LeafTag && message.Name.Equals(nameof(MathFullForm), System.StringComparison.Ordinal);
		}

		protected override void Handle(MifEntity message)
		{
			// Needs a container in progress; a second MathFullForm tag in the same container
			// replaces the first.
			_mathParsingContext.MathContainerInProgress.MathFullForm = new MathFullForm
			{
				Name = message.Name,
				Content = message.Value,
				Location = message.Location
			};
		}
	}
}
