// Stand-in for Infragistics' Infragistics.Win.AppearanceData and AppearancePropFlags: the resolved appearance
// an element is drawn with, and which of its properties are asked for.
using System;
using System.Drawing;

namespace Infragistics.Win
{
	public struct AppearanceData
	{
		public Color BackColor { get; set; }

		public Color BackColor2 { get; set; }

		public GradientStyle BackGradientStyle { get; set; }

		public Color ForeColor { get; set; }

		public Color BorderColor { get; set; }

		public Alpha BorderAlpha { get; set; }

		public HAlign ImageHAlign { get; set; }

		public VAlign ImageVAlign { get; set; }

		public object Image { get; set; }
	}

	[Flags]
	public enum AppearancePropFlags
	{
		BackColor = 0x1,
		ForeColor = 0x2,
		BorderColor = 0x4,
		Image = 0x8,
	}
}
