using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.FormTree;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Common;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.Handlers
{
	/// <summary>
	/// Class which generates markup of a table control.
	/// </summary>
	internal class TableLayoutControlHandler : IControlHandler
	{
		/// <summary>
		/// Create markup of a table control.
		/// </summary>
		/// <param name="node">The node in the <see cref="FormTree"/> which represents the table control</param>
		/// <param name="context">Helper class which provides the necessary information and utility in order to create markup</param>
		/// <returns>An object of type <see cref="ControlHandlerResponse"/> which provides information about the structure of the markup</returns>
		public IControlHandlerResponse Handle(FormTreeNode node, ControlHandlerContext context)
		{
			HtmlAgilityPack.HtmlNode parentDiv = context.HtmlDocument.CreateElement("div");
			HtmlAgilityPack.HtmlNode contentDiv = context.HtmlDocument.CreateElement("div");
			parentDiv.ChildNodes.Add(contentDiv);

			// The common styles come first, so these custom styles are appended after them and win
			// wherever a property is set twice.
			string styles = ControlHandlerHelper.CreateStylesFromCommonProperties(node.Properties) + GetCustomStyles();
			parentDiv.Attributes.AddAll(
				("style", styles),
				("data-type", "TableLayoutControl"));

			// Children go into contentDiv, not parentDiv. True signals that the caller should add
			// them.
			return new ControlHandlerResponse(parentDiv, contentDiv, true);
		}

		private string GetCustomStyles()
		{
			return "overflow: auto; padding-right: 20px;";
		}
	}
}
