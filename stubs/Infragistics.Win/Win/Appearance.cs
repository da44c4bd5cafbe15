// Stand-in for Infragistics' Infragistics.Win.Appearance, AppearanceBase and FontData: the colours, image,
// alignment and font settings a control part is drawn with. They keep what callers set.
using System;
using System.Drawing;

namespace Infragistics.Win
{
	public abstract class AppearanceBase
	{
		private FontData _fontData;

		public Color BackColor { get; set; } = Color.Empty;

		public Color BackColor2 { get; set; } = Color.Empty;

		public Color ForeColor { get; set; } = Color.Empty;

		public Color BorderColor { get; set; } = Color.Empty;

		public Alpha BorderAlpha { get; set; }

		public GradientStyle BackGradientStyle { get; set; }

		public GradientAlignment BackGradientAlignment { get; set; }

		public object Image { get; set; }

		public HAlign ImageHAlign { get; set; }

		public VAlign ImageVAlign { get; set; }

		public HAlign TextHAlign { get; set; }

		public VAlign TextVAlign { get; set; }

		public TextTrimming TextTrimming { get; set; }

		public FontData FontData => _fontData ?? (_fontData = new FontData());

		public void ResetBackColor() => BackColor = Color.Empty;

		public void ResetForeColor() => ForeColor = Color.Empty;

		/// <summary>The base font with this appearance's font settings applied; null when they change nothing.</summary>
		public Font CreateFont(Font baseFont)
		{
			if (_fontData == null || baseFont == null)
				return null;
			return _fontData.CreateFont(baseFont);
		}
	}

	public class Appearance : AppearanceBase
	{
		public Appearance()
		{
		}

		public Appearance(string key)
		{
			Key = key;
		}

		public string Key { get; set; }
	}

	/// <summary>Font settings of an appearance; unset values leave the base font's.</summary>
	public class FontData
	{
		public DefaultableBoolean Bold { get; set; }

		public DefaultableBoolean Italic { get; set; }

		public DefaultableBoolean Underline { get; set; }

		public string Name { get; set; }

		public float SizeInPoints { get; set; }

		public string BoldAsString
		{
			get { return Bold == DefaultableBoolean.Default ? "Default" : Bold.ToString(); }
			set { Bold = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value, true); }
		}

		internal Font CreateFont(Font baseFont)
		{
			if (Bold == DefaultableBoolean.Default && Italic == DefaultableBoolean.Default && Underline == DefaultableBoolean.Default
				&& string.IsNullOrEmpty(Name) && SizeInPoints <= 0)
				return null;
			var style = baseFont.Style;
			style = Apply(style, FontStyle.Bold, Bold);
			style = Apply(style, FontStyle.Italic, Italic);
			style = Apply(style, FontStyle.Underline, Underline);
			return new Font(string.IsNullOrEmpty(Name) ? baseFont.FontFamily.Name : Name, SizeInPoints > 0 ? SizeInPoints : baseFont.SizeInPoints, style);
		}

		private static FontStyle Apply(FontStyle style, FontStyle flag, DefaultableBoolean value)
		{
			if (value == DefaultableBoolean.True)
				return style | flag;
			if (value == DefaultableBoolean.False)
				return style & ~flag;
			return style;
		}
	}
}
