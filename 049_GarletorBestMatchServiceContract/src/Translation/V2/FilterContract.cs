namespace Garletor.BestMatchService.Contracts.Translation.V2
{
	/// <summary>
	/// A named filter that penalizes the translations whose fields match its expression.
	/// </summary>
	public class FilterContract
	{
		public string Name { get; set; }
		public FilterExpressionContract Expression { get; set; }
		public int Penalty { get; set; }
	}
}
