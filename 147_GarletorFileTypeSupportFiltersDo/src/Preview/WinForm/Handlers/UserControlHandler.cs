using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.FormTree;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Common;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.Handlers
{
	/// <summary>
	/// Class which generates markup of a user control.
	/// </summary>
	internal class UserControlHandler : IControlHandler
	{
		/// <summary>
		/// Create markup of a user control.
		/// </summary>
		/// <param name="node">The node in the <see cref="FormTree"/> which represents the user control</param>
		/// <param name="context">Helper class which provides the necessary information and utility in order to create markup</param>
		/// <returns>An object of type <see cref="ControlHandlerResponse"/> which provides information about the structure of the markup</returns>
		public IControlHandlerResponse Handle(FormTreeNode node, ControlHandlerContext context)
		{
			HtmlAgilityPack.HtmlNode parentDiv = context.HtmlDocument.CreateElement("div");

			string styles = ControlHandlerHelper.CreateStylesFromCommonProperties(node.Properties) + GetCustomStyles();
			parentDiv.Attributes.AddAll(
				("style", styles),
				("data-type", "UserControl"));

			return new ControlHandlerResponse(parentDiv, true);
		}

		private string GetCustomStyles()
		{
			return "background: #F0F0F0;";
		}
	}
}
