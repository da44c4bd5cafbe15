namespace Garletor.Core.FineGrainedAlignment
{
	/// <summary>
	/// Where a translation model manager keeps its models (the PostgreSQL storage of
	/// Garletor.Core.FineGrainedAlignment.StorageImpl, for one).
	/// </summary>
	public interface ITranslationModelStorage
	{
	}
}
