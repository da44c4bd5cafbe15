namespace Garletor.TranslationStudio.Common
{
	/// <summary>
	/// The user storage the module registers for IUserStorage. No caller in the program
	/// reads from it, so it carries no members yet.
	/// </summary>
	public class UserRegistryStorage : IUserStorage
	{
	}
}
