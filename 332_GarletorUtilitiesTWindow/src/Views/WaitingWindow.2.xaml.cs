/*
 * Window whose code only loads its XAML markup.
 */
using System.Windows;

namespace Garletor.Utilities.TWindow.Views
{
	public partial class WaitingWindow : Window
	{
		public WaitingWindow()
		{
			InitializeComponent();
		}
	}
}
