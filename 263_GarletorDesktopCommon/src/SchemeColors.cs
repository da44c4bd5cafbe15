/*
 * Declares small shared types: cell alignment, checkbox or radio button style, flag image sizes
 * with values 16 and 24, and plain integer point and rectangle structs.
 */
using Garletor.Desktop.Common.TmSchema;

namespace Garletor.Desktop.Common
{
	public enum CellAlignment
	{
		Left,
		Center,
		Right
	}

	public enum CheckBoxType
	{
		CheckBox,
		RadioButton,
	}

	public enum FlagImageSize
	{
		Small = 16,
		Medium = 24,
	}

	public struct POINT
	{
		public int x;
		public int y;
	}

	public struct RECT
	{
		public int left;
		public int top;
		public int right;
		public int bottom;
	}
}
