namespace Garletor.Core.FineGrainedAlignment.Core
{
	/// <summary>
	/// Why a repair operation could not be carried out.
	/// </summary>
	public enum IrreparableOperationReason
	{
		Unspecified
	}
}
