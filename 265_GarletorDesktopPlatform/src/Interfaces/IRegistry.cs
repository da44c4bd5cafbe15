/*
 * Opens or creates subkeys under the current user registry hive, and closes that key.
 */
namespace Garletor.Desktop.Platform.Interfaces
{
	public interface IRegistry
	{
		IRegistryKey OpenCurrentUserSubKey(string name, bool writable);

		IRegistryKey CreateCurrentUserSubKey(string name);

		void CloseCurrentUserKey();
	}
}
