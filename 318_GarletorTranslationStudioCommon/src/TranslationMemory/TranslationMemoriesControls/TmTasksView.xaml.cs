/*
 * Code-behind for the TmTasks view. Its constructor only loads the XAML markup through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Garletor.Desktop.Platform.Controls;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls
{
	/// <summary>
	/// Interaction logic for TmTasksView.xaml
	/// </summary>
	public partial class TmTasksView
	{
		public TmTasksView()
		{
			InitializeComponent();
		}
	}
}
