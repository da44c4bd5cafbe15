/*
 * Renders a numeric badge onto a copy of a template image and returns it as an icon. The
 * constructor stores the image and the text, and GenerateIcon later draws that text centred in
 * white over the image before converting the bitmap through ResourceService.ToIcon.
 */
using Bitmap = System.Drawing.Bitmap;
using Brush = System.Drawing.Brush;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using FontStyle = System.Drawing.FontStyle;
using Graphics = System.Drawing.Graphics;
using Image = System.Drawing.Image;
using Icon = System.Drawing.Icon;
using Size = System.Drawing.Size;
using SolidBrush = System.Drawing.SolidBrush;
using SizeF = System.Drawing.SizeF;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications
{
    public class GenerateBitmapNotification
    {
        /// <summary>
        /// Both fields are static, so GenerateIcon reads whatever the most recent constructor call
        /// stored, whichever instance it is called on.
        /// </summary>
        static Image _templateIcon;
        static string _count;

        public GenerateBitmapNotification(Image icon, string count)
        {
            _templateIcon = icon;
            _count = count;
        }

        public Icon GenerateIcon()
        {
            var backgroundSize = new Size(_templateIcon.Width, _templateIcon.Height);
            Bitmap bitmap = new Bitmap(_templateIcon, backgroundSize.Width, backgroundSize.Width);
            Graphics graphics = Graphics.FromImage(bitmap);
            // The font scales with the image width, at 10 points per 16 pixels. A 16-pixel icon
            // gets 10 points and a 32-pixel icon gets 20.
            float fontSize = 10f * backgroundSize.Width / 16;
            Font font = new Font("sans-serif", fontSize, FontStyle.Regular);
            SizeF size = graphics.MeasureString(_count, font);
            // Centring truncates to whole pixels. With a 16-pixel image and text measured 9.6
            // wide, the horizontal position is (16 - 9) / 2 = 3.
            int verticalPosition = (int)((backgroundSize.Height - size.Height) / 2.0);
            int horizontalPosition = (backgroundSize.Width - (int)size.Width) / 2;
            Brush brush = new SolidBrush(Color.White);
            graphics.DrawString(_count, font, brush, horizontalPosition, verticalPosition);
            graphics.Dispose();
            brush.Dispose();

            return Services.ResourceService.ToIcon(bitmap);
        }
    }
}
