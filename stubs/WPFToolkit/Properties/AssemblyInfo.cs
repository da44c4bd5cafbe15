// Stand-in for the WPF Toolkit: lets XAML files name its controls under the toolkit's xmlns.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/wpf/2008/toolkit", "Microsoft.Windows.Controls")]
