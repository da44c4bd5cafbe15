/*
 * Turns a CultureInfo into a small flag image for WPF bindings. The culture is wrapped in a
 * Language, which draws its flag as a System.Drawing image. That image is saved as BMP into memory
 * and loaded into a WPF BitmapImage. Conversion runs one way only.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Garletor.Core.Globalization;

namespace Garletor.Utilities.TWindow.Converters 
{
    [ValueConversion(typeof(CultureInfo), typeof(System.Windows.Media.ImageSource))]
    public class CultureInfoToImageConvertor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            // A value that is not a CultureInfo also yields null, so the bound element shows no
            // image.
            CultureInfo cinfo = value as CultureInfo;

            if (cinfo == null)
            {
                return null;
            }

            Language lang = new Language(cinfo);
            Image bitmap = lang.GetFlagImage(false, 1f, 16);

            BitmapImage bmp = new BitmapImage();
            bmp.BeginInit();
            MemoryStream ms = new MemoryStream();
            bitmap.Save(ms, ImageFormat.Bmp);
            // Rewinds after Save so the BitmapImage decodes from the first byte; the stream has to
            // be assigned between BeginInit and EndInit to be read.
            ms.Seek(0, System.IO.SeekOrigin.Begin);
            bmp.StreamSource = ms;
            bmp.EndInit();

            return bmp;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
