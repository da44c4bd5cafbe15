// Stand-in for the XAML namespace of Infragistics' WPF dock manager: XAML files name it by its URI.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://infragistics.com/DockManager", "Infragistics.Windows.DockManager")]
[assembly: XmlnsPrefix("http://infragistics.com/DockManager", "igDock")]
