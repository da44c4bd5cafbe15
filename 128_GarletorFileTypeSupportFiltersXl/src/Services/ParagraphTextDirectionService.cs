using Garletor.FileTypeSupport.Framework;
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
	/// <summary>
	/// The text direction of a unit's source and target, as its srcDir and trgDir (or those it
	/// inherits) give them; auto leaves the direction to the content.
	/// </summary>
	internal class ParagraphTextDirectionService : IParagraphTextDirectionService
	{
		public Direction DetermineSourceTextDirection(Unit unit)
		{
			return ToDirection(unit.SourceDirectionality);
		}

		public Direction DetermineTargetTextDirection(Unit unit)
		{
			return ToDirection(unit.TargetDirectionality);
		}

		private static Direction ToDirection(ContentDirectionality directionality)
		{
			switch (directionality)
			{
				case ContentDirectionality.LTR:
					return Direction.LeftToRight;
				case ContentDirectionality.RTL:
					return Direction.RightToLeft;
				default:
					return Direction.NotSpecified;
			}
		}
	}
}
