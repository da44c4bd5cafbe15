// Stand-in for the multi-select combo box library: a group the combo box's items belong to; only the members that
// callers use.
namespace Garletor.MultiSelectComboBox.API
{
	public interface IItemGroup
	{
		/// <summary>
		/// The group's place among the groups.
		/// </summary>
		int Order { get; set; }

		string Name { get; }
	}
}
