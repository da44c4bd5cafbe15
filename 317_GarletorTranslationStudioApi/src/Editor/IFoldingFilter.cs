using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Provides access to a Grid Filter contained in the Filter drop-down list of MideLix. This is a
	/// mechanism to include additional predefined queries that can become accessible to the user in the drop-down list. 
	/// </summary>
	public interface IFoldingFilter
	{
		/// <summary>
		/// Represents a command to set the visibility of a given row based on whether the row content corresponds 
		/// to the active filter.
		/// </summary>
		/// <param name="row">The row to evaluate.</param>
		/// <returns>True for visible row, false for row hidden by the filter.</returns>
		bool SetRowVisibility(IRowInfo row);
	}

	/// <summary>
	/// Represents an attribute assigned to a filter query.
	/// </summary>
	public interface IFoldingFilterDropDownElement : IFoldingFilter
	{
		/// <summary>
		/// The unique name referencing the filter query in the underlying instance of <see cref="IFoldingFilterProvider"/>
		/// </summary>
		string Id { get; }

		/// <summary>
		/// The friendly name used to display the predefined filter query in the Filter drop-down list.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// The identifier of the group that the filter is assigned to.
		/// </summary>
		string GroupId { get; }

		/// <summary>
		/// Corresponds to the visibility of the filter agent and tells whether the predefined filter query should ever
		/// be displayed or is meant to be used strictly from the `hidden` space in background.
		/// </summary>
		bool Visible { get; }
	}
}
