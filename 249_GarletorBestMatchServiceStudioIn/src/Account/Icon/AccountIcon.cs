/*
 * Draws an account badge. The given icon is rendered as a bitmap at a DPI-scaled size, and the
 * initials of the name are drawn centered on it in white. GetImage applies this to the account
 * icon resource.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform;
using Garletor.Platform.UI;
using Drawing = System.Drawing;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.Icon
{
    public static class AccountIcon
    {
        public const int ImageSizeBig = 64;
        public const int ImageSizeMedium = 24;
        public const int ImageSizeSmall = 16;

        /// <summary>
        /// Creates the icon with the account initials on top of it, keeping its original aspect ratio (must be a square).
        /// </summary>
        [ExcludeFromCodeCoverage] // Can not create an isolated unit test for drawing icons.
        public static Drawing.Image GenerateBitmapAccount(string accountName, Drawing.Icon icon, int size = AccountIcon.ImageSizeSmall)
        {
            // The requested size is converted for the current DPI, and both the bitmap and the
            // font size follow the result.
            var iconSize = DpiAwareUtil.GetIconSizeForCurrentDpi(size);

            var initials = Initials.ExtractInitialsFromName(accountName);
            Drawing.Bitmap image = IconUtil.IconToBitmap(icon, iconSize.Width, iconSize.Height);

            using (Drawing.Graphics graphics = Drawing.Graphics.FromImage(image))
            {
                Drawing.SizeF dpiScalingFactor = DpiAwareUtil.GetDpiScalingFactor();
                // The font is 6.5 points per 16 pixels of width, divided by the DPI scale. A 16 px
                // icon at scale 1 gets 6.5, and a 24 px icon at scale 1.5 gets 6.5*24/16/1.5 =
                // 6.5.
                var textSizeScaled = (6.5f * image.Width) / 16 / dpiScalingFactor.Width;
                Drawing.Font font = new Drawing.Font("sans-serif", textSizeScaled, Drawing.FontStyle.Regular);
                Drawing.SizeF initialsSize = graphics.MeasureString(initials, font);
                // Centers the measured text and floors the position to whole pixels; text larger
                // than the image gives negative offsets.
                var yAxis = (int)Math.Floor((image.Height - initialsSize.Height) / 2d);
                var xAxis = (int)Math.Floor((image.Width - initialsSize.Width) / 2d);
                using (var brush = new Drawing.SolidBrush(Drawing.Color.White))
                {
                    graphics.DrawString(initials, font, brush, xAxis, yAxis);
                }
            }

            image.MakeTransparent();
            return image;
        }

        public static Drawing.Image? GetImage(string name, int size)
        {
            // Always uses the LanguageCloudAccount icon, and the size must be given here because
            // it has no default.
            return GenerateBitmapAccount(name, ImageResources.LanguageCloudAccount, size);
        }
    }
}
