/*
 * Tool strip renderer that switches text and arrow colors between a normal and a highlight color
 * and leaves all other drawing to the professional renderer.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Themes
{
    public class CustomToolStripRenderer : ToolStripProfessionalRenderer
    {
		private readonly Color _foregroundColor;
		private readonly Color _highlightForegroundColor;

        public CustomToolStripRenderer(Color foregroundColor, Color highlightForegroundColor)
		{
			_foregroundColor = foregroundColor;
			_highlightForegroundColor = highlightForegroundColor;
		}

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            // A selected item, or a checked ToolStripButton, gets the highlight color, so a
            // toggled button keeps it without the cursor.
            e.TextColor = e.Item.Selected || (e.Item is ToolStripButton toolStripButton && toolStripButton.Checked)
                ? _highlightForegroundColor : _foregroundColor;
            base.OnRenderItemText(e);
        }

        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            // Arrows follow selection only; checked state does not affect them.
            if (e.Item.Selected)
            {
                e.ArrowColor = _highlightForegroundColor;
            }
            else
            {
                e.ArrowColor = _foregroundColor;
            }
            base.OnRenderArrow(e);
        }
    }
}
