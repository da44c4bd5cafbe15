// Stand-in for the enumerations of Infragistics' Infragistics.UltraChart.Shared.Styles.
namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Each enum keeps just two members; the library defines many more.
	/// </summary>
	public enum ChartType { ColumnChart, DoughnutChart3D }

	public enum PaintElementType { None, SolidFill }

	public enum AxisLabelLayoutBehaviors { None, Auto }

	public enum TextOrientation { Horizontal, VerticalLeftFacing }

	public enum LineDrawStyle { Solid, Dot }

	public enum AxisIntervalType { Ticks, Hours }

	public enum AxisTickStyle { Percentage, Smart }

	public enum ColorModels { LinearRange, CustomLinear }

	public enum ColorScaling { None, Increasing }
}
