using System.Collections.ObjectModel;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// The groups of a <see cref="ButtonBar"/>, drawn top to bottom in this order.
	/// </summary>
	public class ButtonBarItemGroupCollection : Collection<ButtonBarItemGroup>
	{
	}
}
