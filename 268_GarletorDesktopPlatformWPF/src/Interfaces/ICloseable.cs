/*
 * Lets a view model set a dialog result and close a window without referencing the window type.
 */
namespace Garletor.Desktop.Platform.WPF.Interfaces
{
	public interface ICloseable
    {
        bool? DialogResult { get; set; }

        void Close();
    }
}
