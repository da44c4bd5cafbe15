// Stand-in for Xceed.Wpf.Toolkit.WizardPage (WPF toolkit): one page of a Wizard.
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
	public class WizardPage : ContentControl
	{
		public static readonly DependencyProperty TitleProperty =
			DependencyProperty.Register(nameof(Title), typeof(string), typeof(WizardPage));

		public string Title
		{
			get => (string)GetValue(TitleProperty);
			set => SetValue(TitleProperty, value);
		}
	}
}
