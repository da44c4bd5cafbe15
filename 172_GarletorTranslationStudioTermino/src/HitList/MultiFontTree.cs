using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Terminology.HitList
{
	/// <summary>
	/// Tree view that draws each node's text followed by extra segments, each with its own font and
	/// colour, aligned on a shared baseline.
	/// </summary>
	public class MultiFontTree : TreeView
	{
		private Font _largestFont;
		private float _largestFontHeight;
		private readonly Dictionary<Font, float> _baselineMap = new Dictionary<Font, float>();
		private readonly Dictionary<TreeNode, List<TextFormattingType>> _extraText = new Dictionary<TreeNode, List<TextFormattingType>>();
		private readonly Dictionary<TreeNode, string> _orgText = new Dictionary<TreeNode, string>();
		private readonly int _padding = 2; //Padding to prevent text clipping

		public struct TextFormattingType
		{
			public TextFormattingType(string text, Font font, Color colour)
			{
				Text = text;
				Font = font;
				Colour = colour;
			}

			public Color Colour;
			public Font Font;
			public string Text;
		}

		public MultiFontTree()
		{
			DrawMode = TreeViewDrawMode.OwnerDrawText;
			ShowLines = false;
			FullRowSelect = true;
			DrawNode += MultiFontTree_DrawNode;
            HideSelection = false;

			// Until AdjustHeight runs, only the control font is used for the baseline.
			_largestFont = Font;
			_largestFontHeight = GetBaseLine(Font);
		}

		public void Clear()
		{
			Nodes.Clear();
			_extraText.Clear();
			_orgText.Clear();
		}

		public void AdjustHeight()
		{
			//Find largest font
			_largestFont = new Font(FontFamily.GenericSerif, 1);
			foreach (TreeNode top in Nodes)
			{
				_largestFont = FindLargestFont(top, _largestFont);
			}

			//Adjust node height
			SizeF size = Graphics.FromHwnd(Handle).MeasureString("ÀÄjqgl1t|/", _largestFont);
			ItemHeight = (int)size.Height + _padding;

			//Recalc baseline
			_largestFontHeight = GetBaseLine(_largestFont);
			// The control font is replaced only after the largest font is picked, so this run
			// still measured nodes without their own font against the previous control font.
			Font = new Font(FontFamily.GenericSansSerif, 10.0F);
		}

		public void AddAdditionalText(TreeNode node, string text, Font font, Color colour)
		{
			if (!_extraText.ContainsKey(node))
			{
				_extraText[node] = new List<TextFormattingType>();
			}

			//Add the text to the extra text list
			_extraText[node].Add(new TextFormattingType(text, font, colour));

			// If this is the first time adding additional text, save the Original text so we can 
			// restore original text if we ever need to re-draw
			if (!_orgText.ContainsKey(node))
			{
				// The text from before the first extra segment is kept, because node.Text is
				// extended with every segment and drawing must not repeat them.
				_orgText[node] = node.Text;
			}

			//Add the additional text to the node (needed to maximumize node size for selection)
			node.Text += text;
		}

		public void AddSeparator(TreeNode node, string text, Font font, Color colour)
		{
			if (_extraText.ContainsKey(node) && (_extraText[node].Count > 0))
			{
				AddAdditionalText(node, text, font, colour);
			}
			else
			{
				// When the node has no extra text yet, a single space is added instead of the
				// given separator.
				AddAdditionalText(node, " ", font, colour);
			}
		}

		private void MultiFontTree_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			var nodeFont = e.Node.NodeFont ?? Font;
			var isRtl = RightToLeft == RightToLeft.Yes;
			var drawNodeInfo = new DrawNodeInfo
			{
				IsRTL = isRtl,
				TextColor = GetStandardTextForeColor(e.Node),
				Offset = isRtl ? (ClientSize.Width - e.Bounds.Left) : e.Bounds.Left
			};

			//First we draw the orginal text of the node.
			string text = e.Node.Text;

			//If added extra text to node, we need to restore the original text, use original text only
			if (_orgText.ContainsKey(e.Node))
			{
				text = _orgText[e.Node];
			}

			drawNodeInfo.FormattedText = new TextFormattingType(text, nodeFont, drawNodeInfo.TextColor);
			DrawString(drawNodeInfo, e);

			//Now Draw sections of any additional text
			if (_extraText.ContainsKey(e.Node))
			{
				foreach (var formattedText in _extraText[e.Node])
				{
					drawNodeInfo.FormattedText = formattedText;
					drawNodeInfo.TextColor = GetExtraTextForeColor(e.Node, formattedText.Colour);
					DrawString(drawNodeInfo, e);
				}
			}
		}

		private Color GetStandardTextForeColor(TreeNode node)
		{
			if (node.IsSelected)
			{
				return GetSelectedTextForeColor();
			}

			if (node.ForeColor.A != 0)
			{
				return node.ForeColor;
			}

			return ForeColor;
		}

		private Color GetExtraTextForeColor(TreeNode node, Color defaultExtraTextForeColor)
		{
			if (node.IsSelected)
			{
				return GetSelectedTextForeColor();
			}

			return defaultExtraTextForeColor;
		}

		private Color GetSelectedTextForeColor()
		{
			return Focused ? SystemColors.HighlightText : SystemColors.ControlText;
		}

		private Font FindLargestFont(TreeNode node, Font largestFont)
		{
			Font font = node.NodeFont;
			if (font == null)
			{
				font = Font;
			}

			if (font.Size > largestFont.Size)
			{
				largestFont = font;
			}

			// Baselines are cached per font so drawing can look them up; a font missing from the
			// cache is drawn without a baseline shift.
			if (!_baselineMap.ContainsKey(font))
			{
				_baselineMap.Add(font, GetBaseLine(font));
			}

			if (_extraText.ContainsKey(node))
			{
				foreach (var formattedText in _extraText[node])
				{
					if (formattedText.Font.Size > largestFont.Size)
					{
						largestFont = formattedText.Font;
					}

					if (!_baselineMap.ContainsKey(formattedText.Font))
					{
						_baselineMap.Add(formattedText.Font, GetBaseLine(formattedText.Font));
					}
				}
			}

			foreach (TreeNode child in node.Nodes)
			{
				largestFont = FindLargestFont(child, largestFont);
			}

			return largestFont;
		}

		private void DrawString(DrawNodeInfo drawNodeInfo, DrawTreeNodeEventArgs e)
		{
			//Get data we will need
			var text = drawNodeInfo.FormattedText.Text;
			// Smaller fonts move down by the gap between their line spacing and the largest
			// font's, so all segments share a baseline.
			int baseLineDelta = GetBaseLineDelta(drawNodeInfo.FormattedText.Font);
			int top = e.Bounds.Top + baseLineDelta;
			SizeF size = e.Graphics.MeasureString(text, drawNodeInfo.FormattedText.Font);
			int left = (int)drawNodeInfo.Offset;

			if (drawNodeInfo.IsRTL)
				left -= (int)size.Width;

			//If there is no text we should not draw it
			if (!string.IsNullOrEmpty(text) && (text.Trim() != ""))
			{
				//Char Range will not work for RTL languages, use some special rules here for RTL
				var sf = new StringFormat();
				var hitListNode = e.Node as HitListNode;
				if (hitListNode != null && hitListNode.IsRightToLeft)
				{
					sf.FormatFlags = StringFormatFlags.DirectionRightToLeft;
				}

				DrawString(drawNodeInfo, size, sf, e.Graphics, new Point(left, top));
			}

			//Update the offset so we know where to draw the next bit of text
			drawNodeInfo.Offset += drawNodeInfo.IsRTL ? -size.Width : size.Width;
		}

		private void DrawString(DrawNodeInfo drawNodeInfo, SizeF size, StringFormat sf, Graphics g, Point p)
		{
			//If a RTL string we have to offset it before drawing
			float offset = ((sf != null) && (sf.FormatFlags == StringFormatFlags.DirectionRightToLeft)) ? size.Width : 0;

			g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			var brush = new SolidBrush(drawNodeInfo.TextColor);
			g.DrawString(drawNodeInfo.FormattedText.Text, drawNodeInfo.FormattedText.Font, brush, p.X + offset, p.Y, sf);

			//Cleanup
			brush.Dispose();
		}

		private int GetBaseLineDelta(Font f)
		{
			if ((f == _largestFont) || (!_baselineMap.ContainsKey(f)))
			{
				return _padding / 2;
			}

			// Example: a largest-font baseline of 15.2 and this font's 11.5 give 3, plus half of
			// the 2 pixel padding, 4.
			return (int)(_largestFontHeight - _baselineMap[f]) + (_padding / 2);
		}

		private static float GetBaseLine(Font f)
		{
			float emSize = f.Size;
			int cellHeight = f.FontFamily.GetEmHeight(f.Style);
			int cellLine = f.FontFamily.GetLineSpacing(f.Style);

			// Line spacing in design units is scaled to points: 2355 units over an em of 2048 at
			// 10 pt gives about 11.5.
			return cellLine * (emSize / cellHeight);
		}

		private class DrawNodeInfo
		{
			public TextFormattingType FormattedText;
			public Color TextColor;
			public float Offset;
			public bool IsRTL;
		}
	}
}
