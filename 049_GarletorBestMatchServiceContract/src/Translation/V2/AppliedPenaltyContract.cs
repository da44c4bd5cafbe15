namespace Garletor.BestMatchService.Contracts.Translation.V2
{
	/// <summary>
	/// A penalty that lowered the score of a translation, and the filter that gave it, if any.
	/// </summary>
	public class AppliedPenaltyContract
	{
		public string FilterName { get; set; }
		public int Malus { get; set; }
		public string Type { get; set; }
	}
}
