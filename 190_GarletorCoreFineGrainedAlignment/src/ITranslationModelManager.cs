namespace Garletor.Core.FineGrainedAlignment
{
	/// <summary>
	/// Manages the translation models kept in one <see cref="ITranslationModelStorage"/>.
	/// </summary>
	public interface ITranslationModelManager
	{
	}
}
