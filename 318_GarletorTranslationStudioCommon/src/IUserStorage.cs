namespace Garletor.TranslationStudio.Common
{
	/// <summary>
	/// The current user's storage, which the module registers. No caller in the program reads from it, so it
	/// carries no members yet.
	/// </summary>
	public interface IUserStorage
	{
	}
}
