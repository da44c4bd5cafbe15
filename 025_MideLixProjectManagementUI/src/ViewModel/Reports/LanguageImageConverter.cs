/*
 * Turns a language direction and a list of language items into a frozen WPF BitmapImage for
 * binding. The item whose culture name matches the direction's target language supplies the image.
 * With no language direction, a generic category icon of 24 by 24 pixels is used instead. The
 * System.Drawing image is written as PNG into a memory stream, and that stream becomes the
 * bitmap's source.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using Garletor.Core.Globalization;
using Garletor.Platform.UI;
using Garletor.ProjectApi.Implementation;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;

namespace MideLix.ProjectManagement.UI.ViewModel.Reports;

public class LanguageImageConverter : IMultiValueConverter
{
	public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
	{
		// Wrong arity, or a second value that is not a List<LanguageItem>, gives no image; a first
		// value that is not a direction falls through to the category icon.
		if (values == null || values.Length != 2 || !(values[1] is List<LanguageItem>))
		{
			return null;
		}
		Language targetLangauge = (values[0] as LanguageDirection)?.TargetLanguage;
		// Items are matched by culture name, ignoring case. Find returns null when nothing
		// matches, so an unlisted language gives no image.
		Image image = ((targetLangauge == null) ? IconUtil.IconToBitmap(ImageResources.LanguageDirections_Category, 24, 24) : (values[1] as List<LanguageItem>).Find((LanguageItem t) => t.IsoCode.Equals(targetLangauge?.CultureInfo.Name, StringComparison.OrdinalIgnoreCase))?.Image);
		if (image == null)
		{
			return null;
		}
		MemoryStream memoryStream = new MemoryStream();
		System.Windows.Media.Imaging.BitmapImage bitmapImage = new System.Windows.Media.Imaging.BitmapImage();
		bitmapImage.BeginInit();
		image.Save(memoryStream, ImageFormat.Png);
		// The stream is rewound after writing so that EndInit decodes the PNG from its first byte.
		memoryStream.Seek(0L, SeekOrigin.Begin);
		bitmapImage.StreamSource = memoryStream;
		bitmapImage.EndInit();
		bitmapImage.Freeze();
		return bitmapImage;
	}

	public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
	{
		// Binding is one-way, so nothing is converted back.
		return null;
	}
}
