// Stand-in for the enumerations of Infragistics' Infragistics.Win (appearance, drawing and editor settings).
using System;

namespace Infragistics.Win
{
	public enum DefaultableBoolean { Default, True, False }

	public enum HAlign { Default, Left, Center, Right }

	public enum VAlign { Default, Top, Middle, Bottom }

	public enum GradientStyle { Default, None, Vertical, Horizontal, Elliptical, ForwardDiagonal }

	public enum GradientAlignment { Default, Element }

	public enum TextTrimming { Default, EllipsisCharacter }

	public enum UIElementBorderStyle { Default, None, Dotted, Solid, Raised }

	public enum UIElementButtonStyle { Default, Flat, ButtonSoft, ToolbarItemCarouselCommand }

	public enum HeaderStyle { Default, XPThemed, WindowsXPCommand }

	public enum DropDownStyle { Default, DropDownList }

	public enum EmbeddableElementDisplayStyle { Default }

	public enum Alpha { Default, UseAlphaLevel, Transparent }

	/// <summary>The drawing phases a draw filter can take part in; a filter asks for several at once.</summary>
	[Flags]
	public enum DrawPhase
	{
		None = 0,
		BeforeDrawElement = 0x1,
		BeforeDrawBackColor = 0x2,
		BeforeDrawImageBackground = 0x8,
		BeforeDrawTheme = 0x80,
		BeforeDrawForeground = 0x800,
		BeforeDrawChildElements = 0x2000,
		AfterDrawElement = 0x20000,
		BeforeDrawSelectedBackColor = 0x40000,
	}
}
