namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// How far a change of a memory that runs in stages (such as saving it after an upgrade) has got: the stage it is
	/// at of how many, and the items that stage has done of how many.
	/// </summary>
	public class TranslationMemoryProgress
	{
		public TranslationMemoryProgress(int currentStage, int totalStages, int count, int maxCount)
		{
			CurrentStage = currentStage;
			TotalStages = totalStages;
			Count = count;
			MaxCount = maxCount;
		}

		/// <summary>The stage under way, from 1.</summary>
		public int CurrentStage { get; }

		public int TotalStages { get; }

		/// <summary>The items the stage has done.</summary>
		public int Count { get; }

		/// <summary>The items the stage does in all (at least 1).</summary>
		public int MaxCount { get; }
	}
}
