/*
 * Lets a caller close something and set a nullable dialog result.
 */
namespace Garletor.Platform.UI.Interfaces
{
	public interface ICloseable
	{
		bool? DialogResult { get; set; }

		void Close();
	}
}
