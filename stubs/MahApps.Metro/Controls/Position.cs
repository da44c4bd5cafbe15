// Stand-in for MahApps.Metro.Controls.Position (MahApps.Metro): the window edge a fly-out comes from.
namespace MahApps.Metro.Controls
{
	public enum Position
	{
		Left,
		Right,
		Top,
		Bottom
	}
}
