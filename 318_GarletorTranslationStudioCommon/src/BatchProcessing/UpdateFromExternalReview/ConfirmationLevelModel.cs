/*
 * Pairs a confirmation level with a name for it; both values are set once in the constructor.
 */
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Common.BatchProcessing.UpdateFromExternalReview
{
	public class ConfirmationLevelModel
	{
		public ConfirmationLevelModel(ConfirmationLevel level, string name)
		{
			Level = level;
			Name = name;
		}

		public ConfirmationLevel Level { get; }
		public string Name { get; }
	}
}
