namespace Garletor.BestMatchService.Contracts.Translation
{
	/// <summary>
	/// The analysis of one unit of text: its measured value and whether it could be computed.
	/// </summary>
	public class AnalysisResultContract
	{
		public string UnitId { get; set; }
		public string Type { get; set; }
		public double? Value { get; set; }
		public string Status { get; set; }
	}
}
