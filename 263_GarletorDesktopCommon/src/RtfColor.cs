namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Summary description for RtfColor.
	/// </summary>
	public enum RtfColor : int
	{
		/// <summary>
		/// Values count up from 0 in declared order, Black 0 through White 15.
		/// </summary>
		Black = 0,
		Maroon,
		Green,
		Olive,
		Navy,
		Purple,
		Teal,
		Gray,
		Silver,
		Red,
		Lime,
		Yellow,
		Blue,
		Fuchsia,
		Aqua,
		White
	}
}
