/*
 * Builds the HTML for a tab control: a single-row strip of clickable tab headers, sorted by
 * TabIndex, with two scroll buttons beside it, above a container of tab pages. Each tab's child
 * controls are rendered recursively through context.ConvertFormTreeToHtml into that tab's page.
 * Headers and pages are linked by ids built from the control and tab keys and by a shared
 * data-parent-tab attribute. Only the first tab in order gets the selected classes. Inline script
 * handlers call showSelectedTab and scroll the strip, with keys escaped by EncodeJsString.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.FormTree;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Common;

using static Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Common.Constants;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.Handlers
{
	/// <summary>
	/// Class which generates markup of a tab control.
	/// </summary>
	internal class TabControlHandler : IControlHandler
	{
		/// <summary>
		/// The number of pixels each scroll button adds to or subtracts from the tab strip's
		/// scrollLeft per click.
		/// </summary>
		private const int ScrollAmount = 30;

		/// <summary>
		/// Create markup of a tab control.
		/// </summary>
		/// <param name="node">The node in the <see cref="FormTree"/> which represents the tab control</param>
		/// <param name="context">Helper class which provides the necessary information and utility in order to create markup</param>
		/// <returns>An object of type <see cref="ControlHandlerResponse"/> which provides information about the structure of the markup</returns>
		public IControlHandlerResponse Handle(FormTreeNode node, ControlHandlerContext context)
		{
			// For example, key "tc" gives "tc_tabsContainer" and "tc_tabPagesContainer"; the
			// scroll buttons find the strip by the first id.
			string tabsContainerId = string.Format(CultureInfo.InvariantCulture, TabsContainerIdFormat, node.Key);
			string tabPagesContainerId = string.Format(CultureInfo.InvariantCulture, TabPagesContainerIdFormat, node.Key);

			// These are nested at the end as parentDiv > tabControlDiv > (tabControlChildDiv >
			// (tabsDiv, scrollButtonsDiv > buttons), tabPagesDiv).
			HtmlAgilityPack.HtmlNode parentDiv = context.HtmlDocument.CreateElement("div");
			HtmlAgilityPack.HtmlNode tabControlDiv = context.HtmlDocument.CreateElement("div");
			HtmlAgilityPack.HtmlNode tabControlChildDiv = context.HtmlDocument.CreateElement("div");
			HtmlAgilityPack.HtmlNode tabsDiv = context.HtmlDocument.CreateElement("div");
			HtmlAgilityPack.HtmlNode scrollButtonsDiv = context.HtmlDocument.CreateElement("div");
			HtmlAgilityPack.HtmlNode btnBackward = context.HtmlDocument.CreateElement("button");
			HtmlAgilityPack.HtmlNode btnForward = context.HtmlDocument.CreateElement("button");
			HtmlAgilityPack.HtmlNode tabPagesDiv = context.HtmlDocument.CreateElement("div");

			btnBackward.InnerHtml = "&#9664;";
			btnForward.InnerHtml = "&#9658;";

			// in windows forms, by default, first tab is the selected one
			bool isFirstTab = false;
			// Every child of the tab control is treated as a tab; each one yields a header div and
			// a page div.
			foreach (FormTreeNode tab in GetOrderedTabs(node.Children))
			{
				HtmlAgilityPack.HtmlNode tabSpan = context.HtmlDocument.CreateElement("div");
				HtmlAgilityPack.HtmlNode tabPageDiv = context.HtmlDocument.CreateElement("div");

				// For control "tc" and tab "page1" these give "tc_tab_page1" and
				// "tc_tabPage_page1".
				string tabId = string.Format(CultureInfo.InvariantCulture, TabIdFormat, node.Key, tab.Key);
				string tabPageId = string.Format(CultureInfo.InvariantCulture, TabPageIdFormat, node.Key, tab.Key);

				// The value "tc;page1" is put both on the header's text spans and on the page div,
				// tying a header to its page.
				var parentTabAttribute = ("data-parent-tab", $"{node.Key};{tab.Key}");

				tabSpan.InnerHtml = ControlHandlerHelper.ConvertSegmentedTextToSpans(tab.SegmentedText, new List<(string, string)> { parentTabAttribute });
				tabSpan.Attributes.AddAll(
					("id", tabId),
					("style", GetTabStyles()),
					("onclick", "showSelectedTab(event.target, '" + EncodeJsString(node.Key) + "', '" + EncodeJsString(tab.Key) + "')"));
				tabPageDiv.Attributes.AddAll(
					("id", tabPageId),
					("style", GetTabContentStyles()),
					parentTabAttribute);

				// The flag starts false and flips on the first pass, so only the lowest-TabIndex
				// tab is marked selected; with no tabs, nothing is.
				if (!isFirstTab)
				{
					isFirstTab = true;

					tabSpan.Attributes.Add("class", "selectedTab");
					tabPageDiv.Attributes.Add("class", "selectedTabPage");
				}

				// Each child control is rendered through the context, which recurses into the form
				// tree, and is appended to this tab's page.
				foreach (FormTreeNode child in tab.Children)
				{
					HtmlAgilityPack.HtmlNode convertedTabChild = context.ConvertFormTreeToHtml(child);
					tabPageDiv.ChildNodes.Add(convertedTabChild);
				}

				tabsDiv.ChildNodes.Add(tabSpan);
				tabPagesDiv.ChildNodes.Add(tabPageDiv);
			}

			// The outer div takes the control's common properties, while the inner div takes its
			// size plus a flex column, so the strip sits above the pages.
			parentDiv.Attributes.Add("style", ControlHandlerHelper.CreateStylesFromCommonProperties(node.Properties));
			tabControlDiv.Attributes.AddAll(
				("style", ControlHandlerHelper.CreateStylesFromSize(ControlHandlerHelper.GetSize(node.Properties)) + GetTabControlStyles()),
				("data-type", "TabControl"));
			tabsDiv.Attributes.AddAll(
				("id", tabsContainerId),
				("style", GetTabsContainerStyles()));
			tabPagesDiv.Attributes.AddAll(
				("id", tabPagesContainerId),
				("style", GetTabPagesContainerStyles()));
			scrollButtonsDiv.Attributes.AddAll(("style", GetScrollButtonsContainerStyles()));
			// Each click shifts the strip by ScrollAmount pixels; the strip hides its overflow, so
			// these buttons are the only way to reach tabs past its edge.
			btnBackward.Attributes.AddAll(
				("style", GetScrollButtonStyles()),
				("onclick", $"document.getElementById('{EncodeJsString(tabsContainerId)}').scrollLeft -= {ScrollAmount}"));
			btnForward.Attributes.AddAll(
				("style", GetScrollButtonStyles()),
				("onclick", $"document.getElementById('{EncodeJsString(tabsContainerId)}').scrollLeft += {ScrollAmount}"));

			scrollButtonsDiv.ChildNodes.Add(btnBackward);
			scrollButtonsDiv.ChildNodes.Add(btnForward);

			tabControlChildDiv.ChildNodes.Add(tabsDiv);
			tabControlChildDiv.ChildNodes.Add(scrollButtonsDiv);
			tabControlDiv.ChildNodes.Add(tabControlChildDiv);
			tabControlDiv.ChildNodes.Add(tabPagesDiv);
			parentDiv.ChildNodes.Add(tabControlDiv);

			return new ControlHandlerResponse(parentDiv, false);
		}

		private static string EncodeJsString(string value)
		{
			var builder = new System.Text.StringBuilder();
			foreach (char c in value ?? string.Empty)
			{
				if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '_')
				{
					builder.Append(c);
				}
				else
				{
					builder.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
				}
			}

			return builder.ToString();
		}

		private List<FormTreeNode> GetOrderedTabs(IEnumerable<FormTreeNode> tabs)
		{
			// Each tab must have a TabIndex stored as a boxed int, or the lookup or the cast
			// throws; OrderBy is stable, so equal indexes keep child order.
			return tabs.OrderBy(tab => (int)tab.Properties["TabIndex"]).ToList();
		}

		private string GetTabControlStyles()
		{
			return new System.Text.StringBuilder().AppendAll(
				"position: relative;",
				"display: flex;",
				"flex-direction: column;").ToString();
		}

		/// <summary>
		/// The fixed height and nowrap keep the tabs in one row; top: 1px and z-index 5 lay them
		/// over the pages' top border, and the right margin leaves room for the buttons.
		/// </summary>
		private string GetTabsContainerStyles()
		{
			return new System.Text.StringBuilder().AppendAll(
				"height: 20px;",
				"position: relative;",
				"overflow: hidden;",
				"white-space: nowrap;",
				"top: 1px;",
				"z-index: 5;",
				"margin-right: 35px;").ToString();
		}

		private string GetTabPagesContainerStyles()
		{
			return new System.Text.StringBuilder().AppendAll(
				"background-color: white;",
				"border: 1px solid lightgray;",
				"width: 100%;",
				"height: 100%;",
				"box-sizing: border-box;",
				"z-index: 1;",
				"flex-grow: 1;",
				"position: relative;",
				"overflow: hidden;").ToString();
		}

		/// <summary>
		/// Absolute positioning places the buttons at the top right of tabControlDiv, the nearest
		/// positioned ancestor.
		/// </summary>
		private string GetScrollButtonsContainerStyles()
		{
			return new System.Text.StringBuilder().AppendAll(
				"position: absolute;",
				"display: flex;",
				"right: 0px;",
				"top: 5px;").ToString();
		}

		private string GetScrollButtonStyles()
		{
			return new System.Text.StringBuilder().AppendAll(
				"height: 15px;",
				"width: 15px;",
				"text-align: center;",
				"font-size: 75%;", // for the backward and forward symbols
				"background-color: #f0f0f0;",
				"border: 1px solid lightgray;",
				"padding: 0;",
				"border-radius: 0;").ToString();
		}


		private string GetTabStyles()
		{
			return new System.Text.StringBuilder().AppendAll(
				"display: inline-block;", // so that its parent can have scroll overflow
				"height: 20px;",
				"padding-left: 3px;",
				"padding-right: 3px;",
				"padding-top: 1px;",
				"box-sizing: border-box;",
				"width: auto;",
				"background-color: #f0f0f0;",
				"border: 1px solid lightgray;").ToString();
		}

		/// <summary>
		/// Pages start hidden; only the selectedTabPage class or script can reveal one.
		/// </summary>
		private string GetTabContentStyles()
		{
			return new System.Text.StringBuilder().AppendAll(
				"width: 100%;",
				"height: 100%;",
				"overflow: hidden;",
				"display: none;").ToString();
		}
	}
}
