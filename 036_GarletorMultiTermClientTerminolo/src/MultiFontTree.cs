/*
 * Draws a tree whose nodes each show their own text followed by extra text runs, each run with its
 * own font and colour, with smaller fonts shifted down so their baselines line up with the largest
 * font. AddAdditionalText and AddSeparator record the runs per node and keep the node's first text
 * separately, and owner drawing then paints that text and each run from left to right, or right to
 * left. AdjustHeight must run after the runs are added: it finds the largest font, sets the row
 * height and fills the baseline cache that drawing reads. Clear empties the nodes and both run
 * caches together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Client.Terminology.UI
{
    class MultiFontTree : TreeView
    {
        /// <summary>
        /// Line spacing per font, filled only by FindLargestFont; fonts missing here are drawn with
        /// no baseline shift.
        /// </summary>
        private readonly Dictionary<Font, float> _BaselineMap = new Dictionary<Font, float>();
        private readonly Dictionary<TreeNode, List<tFormattedText>> _ExtraText = new Dictionary<TreeNode, List<tFormattedText>>();
        /// <summary>
        /// The node's text before any run was appended, since node.Text itself also holds every
        /// appended run.
        /// </summary>
        private readonly Dictionary<TreeNode, string> _OrgText = new Dictionary<TreeNode, string>();
        private int _Padding = 2;
        /// <summary>
        /// Line spacing of _LargestFont; each smaller font is shifted down by the difference
        /// between this and its own spacing.
        /// </summary>
        private float _LargestFontHeight;

        private Font _LargestFont;

        public MultiFontTree()
        {
            DrawMode = TreeViewDrawMode.OwnerDrawText;
            ShowLines = false;
            FullRowSelect = true;
            DrawNode += MultiFontTree_DrawNode;
            HideSelection = false;

            _LargestFont = Font;
            _LargestFontHeight = GetBaseLine(Font);
        }

        public void Clear()
        {
            // clear the extra text cache and the NODES
            Nodes.Clear();
            _ExtraText.Clear();
            _OrgText.Clear();
        }

        public void AdjustHeight()
        {
            // Starts from a 1-point font so that any font in the tree is larger.
            _LargestFont = new Font(FontFamily.GenericSerif, 1);
            foreach (TreeNode node in Nodes)
                _LargestFont = FindLargestFont(node, _LargestFont);

            // The sample mixes accented capitals, descenders and tall strokes, so the measured
            // height covers a full line of the largest font.
            var size = Graphics.FromHwnd(Handle).MeasureString(@"ÀÄjqgl1t|/", _LargestFont);
            ItemHeight = ((int)size.Height) + _Padding;
            _LargestFontHeight = GetBaseLine(_LargestFont);

            // Replaced only after the scan and measurement, so the scan above used the previous
            // control font for nodes without their own NodeFont.
            Font = new Font(FontFamily.GenericSansSerif, 10);
        }

        public void AddAdditionalText(TreeNode node, string text, Font font, Color colour)
        {
            // cache the text for owner draw
            if (!_ExtraText.ContainsKey(node))
                _ExtraText[node] = new List<tFormattedText>();

            _ExtraText[node].Add(new tFormattedText(text, font, colour));

            if (!_OrgText.ContainsKey(node))
                _OrgText[node] = node.Text;

            // The node's own text also gets the run, so node.Text holds the whole line as one
            // string.
            node.Text += text;
        }

        public void AddSeparator(TreeNode node, string text, Font font, Color colour)
        {
            // A node with no runs yet gets a single space instead of the given separator text.
            if (_ExtraText.ContainsKey(node) && _ExtraText[node].Count > 0)
            {
                AddAdditionalText(node, text, font, colour);
            }
            else
            {
                AddAdditionalText(node, @" ", font, colour);
            }
        }

        void MultiFontTree_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            var font = e.Node.NodeFont ?? Font;
            bool isRTL = RightToLeft == RightToLeft.Yes;
            var drawNodeInfo = new DrawNodeInfo
            {
                IsRTL = isRTL,
                TextColor = GetStandardTextForeColor(e.Node),
                Offset = isRTL ? ClientSize.Width - e.Bounds.Left : e.Bounds.Left
            };
            string nodeText = e.Node.Text;
            if (_OrgText.ContainsKey(e.Node))
            {
                nodeText = _OrgText[e.Node];
            }

            // Draws the saved first text with the node font, not node.Text, so appended runs are
            // not drawn twice.
            drawNodeInfo.FormattedText = new tFormattedText(nodeText, font, drawNodeInfo.TextColor);
            DrawString(drawNodeInfo, e);

            if (!_ExtraText.ContainsKey(e.Node)) return;

            foreach (tFormattedText text in _ExtraText[e.Node])
            {
                drawNodeInfo.FormattedText = text;
                drawNodeInfo.TextColor = GetExtraTextForeColor(e.Node, text.Colour);
                DrawString(drawNodeInfo, e);
            }
        }

        Color GetStandardTextForeColor(TreeNode node)
        {
            if (node.IsSelected)
            {
                return GetSelectedTextForeColor();
            }
            // A colour with zero alpha, such as an unset node colour, falls back to the control's
            // ForeColor.
            return node.ForeColor.A == 0 ? ForeColor : node.ForeColor;
        }

        Color GetExtraTextForeColor(TreeNode node, Color defaultExtraTextForeColor)
        {
            if (node.IsSelected)
            {
                return GetSelectedTextForeColor();
            }
            return defaultExtraTextForeColor;
        }

        Color GetSelectedTextForeColor()
        {
            // HideSelection is off, so a selected node stays marked when the tree has no focus and
            // uses normal text colour then.
            return Focused ? SystemColors.HighlightText : SystemColors.ControlText;
        }

        /// <summary>
        /// Carries the pen position across the DrawString calls for one node; Offset moves by each
        /// string's measured width.
        /// </summary>
        private class DrawNodeInfo
        {
            public bool IsRTL;
            public tFormattedText FormattedText;
            public float Offset;
            public Color TextColor;
        }

        /// <summary>
        /// Walks the node and all its descendants depth first, keeping the font with the greatest
        /// point size and caching the line spacing of every font it meets.
        /// </summary>
        Font FindLargestFont(TreeNode node, Font largestFont)
        {
            // handle the node's font
            Font nodeFont = node.NodeFont;

            if (nodeFont == null) nodeFont = Font;

            if (nodeFont.Size > largestFont.Size)
            {
                largestFont = nodeFont;
            }

            // Only the first occurrence of each font is measured; later ones reuse the cached
            // value.
            if (!_BaselineMap.ContainsKey(nodeFont))
                _BaselineMap.Add(nodeFont, GetBaseLine(nodeFont));

            // handle the extra texts font
            if (_ExtraText.ContainsKey(node))
            {
                foreach (tFormattedText text in _ExtraText[node])
                {
                    if (text.Font.Size > largestFont.Size)
                    {
                        largestFont = text.Font;
                    }

                    if (!_BaselineMap.ContainsKey(text.Font))
                        _BaselineMap.Add(text.Font, GetBaseLine(text.Font));
                }
            }

            // handle all child nodes
            foreach (TreeNode subNode in node.Nodes)
                largestFont = FindLargestFont(subNode, largestFont);

            return largestFont;
        }

        void DrawString(DrawNodeInfo drawNodeInfo, DrawTreeNodeEventArgs e)
        {
            // calculate the drawing positions and msrs
            string str = drawNodeInfo.FormattedText.Text;
            int baseLineDelta = GetBaseLineDelta(drawNodeInfo.FormattedText.Font);
            int yPos = e.Bounds.Top + baseLineDelta;
            SizeF size = e.Graphics.MeasureString(str, drawNodeInfo.FormattedText.Font);
            int xPos = (int)drawNodeInfo.Offset;
            if (drawNodeInfo.IsRTL)
            {
                xPos -= (int)size.Width;
            }
            
            // only draw if there's some actual text
            bool hasText = !String.IsNullOrEmpty(str);
            // Empty or all-space strings are not drawn, but the offset below still advances by
            // their measured width, so a separator space still leaves a gap.
            if (hasText && str.Trim() != @"")
            {
                var stringFormat = new StringFormat();
                // Only HitListNode nodes can ask for right-to-left glyph order within a single
                // string.
                var oHitlistNode = e.Node as HitListNode;
                if (oHitlistNode != null && oHitlistNode.IsRightToLeft)
                {
                    stringFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft;
                }
                DrawString(drawNodeInfo, size, stringFormat, e.Graphics, new Point(xPos, yPos));
            }

            // get ready for the nxt string OR go back..
            drawNodeInfo.Offset += drawNodeInfo.IsRTL ? -size.Width : size.Width;
        }

        void DrawString(DrawNodeInfo drawNodeInfo, SizeF size, StringFormat sf, Graphics g, Point p)
        {
            // need this for RTL strings
            float rtlBonus = ((sf != null) && (sf.FormatFlags == StringFormatFlags.DirectionRightToLeft)
                                  ? size.Width
                                  : 0);

            // draw it
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            var brush = new SolidBrush(drawNodeInfo.TextColor);
            g.DrawString(drawNodeInfo.FormattedText.Text, drawNodeInfo.FormattedText.Font, brush, p.X + rtlBonus, p.Y, sf);
            brush.Dispose();
        }

        int GetBaseLineDelta(Font f)
        {
            // the largest font does not have to adjust..
            if (f == _LargestFont) return _Padding / 2;

            if (!_BaselineMap.ContainsKey(f)) return _Padding / 2;

            // For example, if the largest spacing is 20.0 and this font's spacing is 14.0, the
            // delta is 6 + 1 = 7 pixels below the row top.
            return ((int)(_LargestFontHeight - _BaselineMap[f])) + (_Padding / 2);
        }

        /// <summary>
        /// Returns the font's line spacing in points: design-unit line spacing scaled by size / em
        /// height. For example, a 12-point font with em 2048 and spacing 2355 gives about 13.8.
        /// </summary>
        static float GetBaseLine(Font f)
        {
            var size = f.Size;
            int em = f.FontFamily.GetEmHeight(f.Style);
            int lineSpace = f.FontFamily.GetLineSpacing(f.Style);
            return lineSpace * (size / em);
        }

        public struct tFormattedText
        {
            public Color Colour;
            public Font Font;
            public string Text;

            public tFormattedText(string text, Font font, Color colour)
            {
                Text = text;
                Font = font;
                Colour = colour;
            }
        };
    }
}
