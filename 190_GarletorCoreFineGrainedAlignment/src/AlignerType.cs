namespace Garletor.Core.FineGrainedAlignment
{
	/// <summary>
	/// The kinds of fine-grained aligners.
	/// </summary>
	public enum AlignerType
	{
		Undefined = 0,
		ChiSquared = 1,
		ModelFree = 2
	}
}
