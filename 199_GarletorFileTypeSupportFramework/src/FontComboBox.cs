/*
 * Fills a combo box with the installed font family names, sorted case-insensitively in the current
 * culture, and draws each name in its own family. The drawing and measuring overrides run only
 * when DrawMode is set to an owner-draw mode, and item measuring needs the variable mode.
 * UseDefaultHeight, which Populate sets, chooses between the control's own font size and a larger
 * preview size. Each preview font is created and disposed within a single measure or draw call.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Framework.AdministrationUI
{
    /// <summary>
    /// A list of the installed fonts, each drawn in its own font.
    /// </summary>
    public class FontComboBox : ComboBox
    {
        /// <summary>
        /// The point size of preview fonts when the items are not held to the default height.
        /// </summary>
        private const int PreviewFontSize = 10;

        /// <summary>
        /// Fills the list with the names of the installed font families. With <paramref name="useDefaultHeight"/> the
        /// items keep the list's own height, otherwise each is as high as its font needs.
        /// </summary>
        public void Populate(bool useDefaultHeight)
        {
            UseDefaultHeight = useDefaultHeight;
            // BeginUpdate suspends repainting while the list is refilled. The finally block makes
            // sure EndUpdate runs even if listing the families throws.
            BeginUpdate();
            try
            {
                Items.Clear();
                foreach (var family in FontFamily.Families.OrderBy(family => family.Name, StringComparer.CurrentCultureIgnoreCase))
                {
                    Items.Add(family.Name);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        public bool UseDefaultHeight { get; set; } = true;

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
            // Index -1 (no item) and default-height mode keep the height the base class gave.
            if (UseDefaultHeight || e.Index < 0)
            {
                return;
            }
            using (var font = CreatePreviewFont(Items[e.Index].ToString()))
            {
                // Math.Max never shrinks an item. For example, a default height of 15 with a font
                // height of 13 stays 15, and a font height of 19 makes it 19.
                e.ItemHeight = Math.Max(e.ItemHeight, font.Height);
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // The background and focus rectangle are drawn even for index -1, so the highlight is
            // still painted when there is no item.
            e.DrawBackground();
            if (e.Index >= 0)
            {
                var name = Items[e.Index].ToString();
                using (var font = CreatePreviewFont(name))
                using (var brush = new SolidBrush(e.ForeColor))
                {
                    e.Graphics.DrawString(name, font, brush, e.Bounds);
                }
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }

        private Font CreatePreviewFont(string familyName)
        {
            try
            {
                var family = new FontFamily(familyName);
                // Some families lack a regular style, so the first available style of Regular,
                // Bold and Italic is used. A family offering only Bold gets Bold.
                var style = new[] { FontStyle.Regular, FontStyle.Bold, FontStyle.Italic }.FirstOrDefault(family.IsStyleAvailable);
                return new Font(family, UseDefaultHeight ? Font.Size : PreviewFontSize, style);
            }
            catch (ArgumentException)
            {
                // An unknown family name or an unsupported style throws ArgumentException. The
                // control's own font is then copied so the name still draws.
                return new Font(Font, Font.Style);
            }
        }
    }
}
