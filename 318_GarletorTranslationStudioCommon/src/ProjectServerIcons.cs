/*
 * Loads a WPF dictionary of file status icons when the class is first used, and returns icons by
 * status key.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace Garletor.TranslationStudio.Common
{
	public static class ProjectServerIcons
	{
		private static readonly ResourceDictionary FileStatusIconsRD = new ResourceDictionary { Source = new Uri("pack://application:,,,/Garletor.Desktop.Platform.Styles;component/ImageResources/GSFileIcons.xaml", UriKind.RelativeOrAbsolute) };

		public static DrawingImage GetIcon(string status)
		{
			// A missing key yields null; a resource of another type throws InvalidCastException.
			return (DrawingImage)FileStatusIconsRD[status];
		}
	}
}
