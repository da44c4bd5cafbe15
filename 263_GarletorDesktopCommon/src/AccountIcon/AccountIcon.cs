using Garletor.Desktop.Common;
using System.Linq;
using System.Drawing;

namespace Garletor.Desktop.Common.AccountIcon
{
  /// <summary>
  /// Class that generates an icon/image of a user account based on the icon's super image with a text (initials) overlayed on it  
  /// </summary> 
  public static class AccountIcon
  {
    /// <summary>
    /// Gets the user account name icon from an icon source
    /// </summary>
    public static System.Drawing.Image GenerateBitmapAccount(string accountName, System.Drawing.Icon icon, int size = 16)
    {
      Size resultSize = Garletor.Desktop.Common.DpiAwareUtil.GetIconSizeForCurrentDpi(size);
      string initials = Initials.ExtractInitialsFromName(accountName);
      // Width is passed for both sides, so the bitmap is always square.
      System.Drawing.Bitmap bmp = IconUtil.IconToBitmap(icon, resultSize.Width, resultSize.Width);
      var gr = Graphics.FromImage(bmp);

      // Font size is 6.5 points at a 16-pixel icon and grows in proportion, divided by the
      // horizontal DPI factor so the text keeps its share of the icon. Example: 32 pixels at
      // factor 2 gives 6.5.
      var scalingFactor = 6.5f * resultSize.Width / 16 / DpiAwareUtil.GetHorizontalScalingFactor();
      var fnt = new System.Drawing.Font("sans-serif", scalingFactor, FontStyle.Regular);

      SizeF textSize = gr.MeasureString(initials, fnt);

      var y = (int)((resultSize.Height - textSize.Height) / 2.0);
      var x = (resultSize.Width - (int)textSize.Width) / 2;

      Brush whiteBrush = new SolidBrush(Color.White);
      gr.DrawString(initials, fnt, whiteBrush, x, y);

      gr.Dispose();
      whiteBrush.Dispose();

      // Transparency is applied after the text is drawn, so it acts on the finished image.
      bmp.MakeTransparent();
      return bmp;
    }
  }
}
