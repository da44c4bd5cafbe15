/*
 * Combines a sequence of images into one bitmap by stacking them top to bottom, left-aligned. The
 * bitmap is built on the first ToImage call and cached by Lazy, so later calls return the same
 * Image instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
    internal class ImagesStack
    {
        /// <summary>
        /// The sequence is enumerated three times: for the height sum, the width maximum and the
        /// drawing. It must yield the same images each time.
        /// </summary>
        private readonly IEnumerable<Image> _images;

        private readonly Lazy<Image> _stackedImages;

        public ImagesStack(IEnumerable<Image> images)
        {
            _images = images;
            _stackedImages = new Lazy<Image>(StackImages);
        }

        public Image ToImage()
        {
            return _stackedImages.Value;
        }
 
        private Image StackImages()
        {
            var emptyImage = CreateEmptyImage();

            using (var canvas = Graphics.FromImage(emptyImage))
            {
                DrawImages(canvas);
            }

            return emptyImage;
        }

        private void DrawImages(Graphics canvas)
        {
            var y = 0;

            foreach (var image in _images)
            {
                canvas.DrawImage(image, 0, y);
                // Each image starts where the previous one ended. With heights 20 and 5, the
                // second is drawn at y = 20.
                y += image.Height;
            }
        }

        private Bitmap CreateEmptyImage()
        {
            // The canvas is as tall as all images together and as wide as the widest. For example,
            // images of 10x20 and 30x5 give a 30x25 bitmap. Max throws on an empty sequence, so at
            // least one image is required.
            var stackHeight = _images.Sum(image => image.Height);
            var stackWidth = _images.Max(image => image.Width);
            return new Bitmap(stackWidth, stackHeight);
        }
    }
}
