/*
 * Provides three WPF resource dictionaries of icons: server project actions, user icons and
 * package icons.
 */
using System.Windows;

namespace Garletor.Desktop.Platform.Interfaces
{
	public interface IIconsProvider
	{
		ResourceDictionary ServerProjectActionsIcons { get; }
		ResourceDictionary UserIcons { get; }
		ResourceDictionary PackageIcons { get; }
	}
}
