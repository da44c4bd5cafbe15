using System.Text;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.FormTree;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Common;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.Handlers
{
	/// <summary>
	/// Class which generates markup of a text box control.
	/// </summary>
	internal class TextBoxControlHandler : IControlHandler
	{
		/// <summary>
		/// Create markup of a text box control.
		/// </summary>
		/// <param name="node">The node in the <see cref="FormTree"/> which represents the text box control</param>
		/// <param name="context">Helper class which provides the necessary information and utility in order to create markup</param>
		/// <returns>An object of type <see cref="ControlHandlerResponse"/> which provides information about the structure of the markup</returns>
		public IControlHandlerResponse Handle(FormTreeNode node, ControlHandlerContext context)
		{
			HtmlAgilityPack.HtmlNode controlContainer = context.HtmlDocument.CreateElement("div");
			// Multiline is off when the property is missing or null. A non-bool value would throw
			// on the cast.
			bool isMultiline = node.Properties.TryGetValue("Multiline", out object multilineValue) && multilineValue != null && (bool)multilineValue;
			string containerStyles = ControlHandlerHelper.CreateStylesFromCommonProperties(node.Properties) + GetControlContainerStyles(isMultiline);

			controlContainer.Attributes.AddAll(("style", containerStyles),
				("data-type", "TextBoxControl"));
			// A null list of extra attributes means no data-parent-tab is set, unlike the spans in
			// tab headers.
			controlContainer.InnerHtml = ControlHandlerHelper.ConvertSegmentedTextToSpans(node.SegmentedText, null);

			return new ControlHandlerResponse(controlContainer, true);
		}

		private string GetControlContainerStyles(bool isMultiline)
		{
			var stringBuilder = new StringBuilder().AppendAll(
				"background-color: white;",
				"border: 1px solid lightgray;");

			// A single-line box clips its text to one vertically centred line. A multiline box
			// scrolls vertically instead.
			if (!isMultiline)
			{
				return stringBuilder.AppendAll(
					"overflow: hidden;",
					"white-space: nowrap;",
					"display: flex;",
					"align-items: center;").ToString();
			}
			return stringBuilder.AppendAll(
				"overflow-y: auto;",
				"overflow-x: hidden;").ToString();
		}
	}
}
