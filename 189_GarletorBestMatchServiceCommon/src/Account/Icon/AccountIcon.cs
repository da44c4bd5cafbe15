/*
 * Draws an account's initials in white over a bitmap made from the given icon. The bitmap is sized
 * for the current DPI, and its background is made transparent before it is returned. The text is
 * centred by measuring it in the same Graphics that draws it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using Garletor.Platform.UI;

namespace Garletor.BestMatchService.Common.Account.Icon
{
    public static class AccountIcon
    {
        [ExcludeFromCodeCoverage]
        public static Image GenerateBitmapAccount(string accountName, System.Drawing.Icon icon, int size = 16)
        {
            var scalingSize = DpiAwareUtil.GetIconSizeForCurrentDpi(size);
            var initial = Initials.ExtractInitialsFromName(accountName);
            var image = IconUtil.IconToBitmap(icon, scalingSize.Width, scalingSize.Height);

            using (var image1 = System.Drawing.Graphics.FromImage(image))
            {
                var dpi = DpiAwareUtil.GetDpiScalingFactor();

                // The font size scales linearly from 6.5 points for a 16-pixel-wide image and is
                // divided by the horizontal DPI factor. For example, a 32-pixel image at factor 1
                // gets 6.5 * 32 / 16 = 13 points.
                var emSizeInPts = 6.5f * image.Width / 16 / dpi.Width;
                var stringFormat = new System.Drawing.Font("sans-serif", emSizeInPts, FontStyle.Regular);

                var stringSize = image1.MeasureString(initial, stringFormat);

                // Centring offset is in bitmap pixels, like the measured string size;
                // Floor truncates toward the top-left.
                var offsetVertical = (int)Math.Floor((image.Height - stringSize.Height) / 2d);
                var offsetHorizontal = (int)Math.Floor((image.Width - stringSize.Width) / 2d);

                using (var solidBrush = new SolidBrush(Color.White))
                    image1.DrawString(initial, stringFormat, solidBrush, offsetHorizontal, offsetVertical);
            }

            // Runs after the Graphics is disposed, so the drawn initials are already in the
            // bitmap.
            image.MakeTransparent();
            return image;
        }
    }
}
