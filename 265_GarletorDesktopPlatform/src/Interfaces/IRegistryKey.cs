/*
 * A registry key that lists value names and gets or sets values by name.
 */
namespace Garletor.Desktop.Platform.Interfaces
{
	public interface IRegistryKey
	{
		string[] GetValueNames();

		void SetValue(string name, object value);

		object GetValue(string name);

		string ToString();

	}
}
