// Stand-in for nQuant's WuQuantizer: reduces a bitmap to a palette image of at most 256 colours (alpha kept), here by
// median cut over the image's colours.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;

namespace nQuant
{
    public class WuQuantizer
    {
        private const int MaxColors = 256;

        /// <summary>
        /// An 8-bit indexed copy of the image whose palette holds the average colour of each of up to 256 groups of its
        /// colours.
        /// </summary>
        public Image QuantizeImage(Bitmap image)
        {
            var width = image.Width;
            var height = image.Height;
            // This stub reads any pixel format as 32-bit ARGB. nQuant's quantizer throws a
            // QuantizationException for an image that is not 32-bit ARGB.
            var pixels = ReadPixels(image);

            var histogram = new Dictionary<int, ColorCount>();
            foreach (var pixel in pixels)
            {
                var key = Reduce(pixel);
                if (!histogram.TryGetValue(key, out var entry))
                {
                    entry = new ColorCount();
                    histogram.Add(key, entry);
                }
                entry.Add(pixel);
            }

            // Each box is kept with its score (its widest channel range times its pixel count); the box with the highest
            // score is split next.
            var boxes = new List<List<KeyValuePair<int, ColorCount>>> { histogram.ToList() };
            var scores = new List<long> { Range(boxes[0]) };
            while (boxes.Count < MaxColors)
            {
                var best = -1;
                for (var i = 0; i < boxes.Count; i++)
                {
                    if (boxes[i].Count > 1 && (best < 0 || scores[i] > scores[best]))
                    {
                        best = i;
                    }
                }
                if (best < 0)
                {
                    break;
                }
                var box = boxes[best];
                // A box is cut where its pixel count reaches half along its widest channel.
                // nQuant's Wu quantizer instead cuts each box where the summed variance of the two
                // halves is least.
                var channel = Enumerable.Range(0, 4).OrderByDescending(c => ChannelRange(box, c)).First();
                box.Sort((a, b) => Channel(a.Key, channel).CompareTo(Channel(b.Key, channel)));
                var half = box.Sum(e => e.Value.Count) / 2;
                var split = 1;
                for (long seen = box[0].Value.Count; split < box.Count - 1 && seen < half; split++)
                {
                    seen += box[split].Value.Count;
                }
                boxes[best] = box.GetRange(0, split);
                scores[best] = Range(boxes[best]);
                boxes.Add(box.GetRange(split, box.Count - split));
                scores.Add(Range(boxes[boxes.Count - 1]));
            }

            var result = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
            var palette = result.Palette;
            var indexOf = new Dictionary<int, byte>();
            for (var i = 0; i < boxes.Count; i++)
            {
                palette.Entries[i] = Average(boxes[i]);
                foreach (var entry in boxes[i])
                {
                    indexOf[entry.Key] = (byte)i;
                }
            }
            result.Palette = palette;

            var data = result.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
            try
            {
                var row = new byte[data.Stride];
                for (var y = 0; y < height; y++)
                {
                    for (var x = 0; x < width; x++)
                    {
                        row[x] = indexOf[Reduce(pixels[y * width + x])];
                    }
                    Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, data.Stride);
                }
            }
            finally
            {
                result.UnlockBits(data);
            }
            return result;
        }

        private static int[] ReadPixels(Bitmap image)
        {
            var pixels = new int[image.Width * image.Height];
            var data = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                for (var y = 0; y < image.Height; y++)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * image.Width, image.Width);
                }
            }
            finally
            {
                image.UnlockBits(data);
            }
            return pixels;
        }

        /// <summary>
        /// The colour with 5 bits kept of each of alpha, red, green and blue.
        /// </summary>
        private static int Reduce(int argb)
        {
            return (((argb >> 27) & 31) << 15) | (((argb >> 19) & 31) << 10) | (((argb >> 11) & 31) << 5) | ((argb >> 3) & 31);
        }

        private static int Channel(int key, int channel) => (key >> (5 * channel)) & 31;

        private static int ChannelRange(List<KeyValuePair<int, ColorCount>> box, int channel)
        {
            return box.Max(e => Channel(e.Key, channel)) - box.Min(e => Channel(e.Key, channel));
        }

        private static long Range(List<KeyValuePair<int, ColorCount>> box)
        {
            return Enumerable.Range(0, 4).Max(c => ChannelRange(box, c)) * box.Sum(e => e.Value.Count);
        }

        private static Color Average(List<KeyValuePair<int, ColorCount>> box)
        {
            long count = 0, a = 0, r = 0, g = 0, b = 0;
            foreach (var entry in box.Select(e => e.Value))
            {
                count += entry.Count;
                a += entry.A;
                r += entry.R;
                g += entry.G;
                b += entry.B;
            }
            return Color.FromArgb((int)(a / count), (int)(r / count), (int)(g / count), (int)(b / count));
        }

        private class ColorCount
        {
            public long Count, A, R, G, B;

            public void Add(int argb)
            {
                Count++;
                A += (argb >> 24) & 255;
                R += (argb >> 16) & 255;
                G += (argb >> 8) & 255;
                B += argb & 255;
            }
        }
    }
}
