using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Garletor.DesktopEditor.Control.Support;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;

/// <summary>
/// Draws tags as markers with the display settings' tag colours: a start tag points right, an end tag left (the
/// other way in right-to-left text), a placeholder is round at both ends; a ghost tag side has the ghost
/// background. The marker holds the tag's display text, or is a small empty marker when it has none.
/// </summary>
internal class SimplePainter : ITagPainter
{
    private const int HorizontalPadding = 3;
    private const int VerticalPadding = 1;

    private readonly EditControlDisplaySettings _DisplaySettings;
    private Font _Font;
    private FontStyle _FontStyle;

    internal SimplePainter(EditControlDisplaySettings displaySettings)
    {
        _DisplaySettings = displaySettings ?? new EditControlDisplaySettings();
    }

    private TagPaintingProperties Properties
    {
        get { return _DisplaySettings.InternalTagProperties; }
    }

    private Font TagFont
    {
        get
        {
            FontStyle style = Properties.TextFormatting;
            if (_Font == null || _FontStyle != style)
            {
                _Font = new Font(SystemFonts.DefaultFont.FontFamily, 7.5f, style);
                _FontStyle = style;
            }
            return _Font;
        }
    }

    public Size GetStartEndTagSize(Graphics g, IStartEndNode startEndNode, string displayText, ref int ascent, ref int descent)
    {
        return MarkerSize(g, displayText, 1, ref ascent, ref descent);
    }

    public Size GetPlaceholderTagSize(Graphics g, IPlaceholderNode placeholderNode, string displayText, ref int ascent, ref int descent)
    {
        return MarkerSize(g, displayText, 2, ref ascent, ref descent);
    }

    /// <summary>
    /// A marker is the tag font's height and a little more, and as wide as its text with room for its ends; the
    /// line's ascent and descent grow to hold it, centred on the text's middle.
    /// </summary>
    private Size MarkerSize(Graphics g, string displayText, int shapedEdges, ref int ascent, ref int descent)
    {
        int height = TagFont.Height + 2 * VerticalPadding;
        int textWidth = string.IsNullOrEmpty(displayText) ? 0 : (int)Math.Ceiling(g.MeasureString(displayText, TagFont).Width);
        int width = textWidth + 2 * HorizontalPadding + shapedEdges * (height / 2) + 2;
        int middle = (ascent - descent) / 2;
        ascent = Math.Max(ascent, middle + (height + 1) / 2);
        descent = Math.Max(descent, height / 2 - middle);
        return new Size(width, height);
    }

    public void DrawStartEndTag(Graphics g, Rectangle boundingBox, IStartEndNode startEndNode, string displayText, bool rtl)
    {
        bool pointsRight = startEndNode.IsStart != rtl;
        EdgeShape left = pointsRight ? EdgeShape.Split : EdgeShape.Angle;
        EdgeShape right = pointsRight ? EdgeShape.Angle : EdgeShape.Split;
        DrawMarker(g, boundingBox, displayText, left, right, startEndNode.IsGhost);
    }

    public void DrawPlaceholderTag(Graphics g, Rectangle boundingBox, IPlaceholderNode placeholderNode, string displayText)
    {
        DrawMarker(g, boundingBox, displayText, EdgeShape.Round, EdgeShape.Round, false);
    }

    /// <summary>
    /// Cleans tag text for showing: control characters go, runs of spaces become one, and a leading identifier
    /// the tag text may carry is dropped.
    /// </summary>
    public string GetDisplayableTagText(string tagText)
    {
        return Module1.CleanTagText(tagText ?? string.Empty);
    }

    private void DrawMarker(Graphics g, Rectangle box, string displayText, EdgeShape leftEdge, EdgeShape rightEdge, bool ghost)
    {
        TagPaintingProperties properties = Properties;
        int height = Math.Min(box.Height, TagFont.Height + 2 * VerticalPadding);
        int top = box.Top + (box.Height - height) / 2;
        int leftRoom = leftEdge == EdgeShape.Split ? 0 : height / 2;
        int rightRoom = rightEdge == EdgeShape.Split ? 0 : height / 2;
        float body = Math.Max(1, box.Width - 2 - leftRoom - rightRoom);
        OutlineBuilder outline = new OutlineBuilder(new SizeF(body, height - 1), leftEdge, rightEdge);
        RectangleF enclosing = outline.EnclosingRect();
        PointF[] points = outline.Points;
        for (int i = 0; i < points.Length; i++)
        {
            points[i] = new PointF(box.Left + 1 + points[i].X - enclosing.Left, top + points[i].Y - enclosing.Top);
        }
        SmoothingMode smoothing = g.SmoothingMode;
        g.SmoothingMode = SmoothingMode.AntiAlias;
        RectangleF area = new RectangleF(box.Left, top, Math.Max(1, box.Width), Math.Max(1, height));
        using (Brush fill = ghost
                   ? new SolidBrush(properties.GhostBackgroundColor)
                   : new LinearGradientBrush(area, properties.BackgroundColor1, properties.BackgroundColor2, LinearGradientMode.Vertical))
        using (Pen pen = new Pen(properties.OutlineColor))
        {
            g.FillPolygon(fill, points);
            g.DrawPolygon(pen, points);
        }
        g.SmoothingMode = smoothing;
        if (!string.IsNullOrEmpty(displayText))
        {
            using (SolidBrush text = new SolidBrush(properties.TextColor))
            {
                g.DrawString(displayText, TagFont, text, box.Left + 1 + leftRoom + HorizontalPadding, top + VerticalPadding);
            }
        }
    }
}
