/*
 * Looks up a flag image for a language name and converts it to a frozen WPF BitmapImage, using the
 * same PNG round-trip as ImageConverter.
 */
namespace OpenAI.Provider.Services
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Media.Imaging;

    public class ImageService
    {
        public BitmapImage GetImage(string name)
        {
            try
            {
                var languageToFetch = new Garletor.Core.Globalization.Language(name);
                var image = languageToFetch.GetFlagImage(true, 1f, 24);
                return Convert(image);
            }
            catch
            {
                // Any failure, whether building the language or fetching its flag, is swallowed
                // and reported as null.
                return null;
            }
        }

        public BitmapImage Convert(object value)
        {
            // Input that is not an Image, including null, returns null rather than throwing.
            if (!(value is Image bitmap)) return null;
            var ms = new MemoryStream();
            var bitmapImage = new BitmapImage();

            bitmapImage.BeginInit();

            bitmap.Save(ms, ImageFormat.Png);
            ms.Seek(0, SeekOrigin.Begin);

            bitmapImage.StreamSource = ms;
            bitmapImage.EndInit();
            bitmapImage.Freeze();

            return bitmapImage;
        }
    }
}
