using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Desktop.Platform.Services
{
	/// <summary>
	/// The display service of a process without a user interface: nothing is shown, and a
	/// dialog gives no answer (null).
	/// </summary>
	internal class NoDisplayService : IDisplayService
	{
		public bool CanDisplay => false;

		public bool? ShowDialog<TWindow>() where TWindow : IWindow => null;

		public bool? ShowDialog<TWindow, Model>(Model model) where TWindow : IWindow<Model> where Model : class => null;

		public void Show<TWindow>() where TWindow : IWindow
		{
		}

		public void Show<TWindow, Model>(Model model) where TWindow : IWindow<Model> where Model : class
		{
		}
	}
}
