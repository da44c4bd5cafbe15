/*
 * Draws a placeholder for a control that has no dedicated renderer: a gray bordered box with the
 * control's size and location, holding either a message or, when the box is too small, a warning
 * icon with the message as its tooltip. The root form, keyed "$this", goes through
 * HandleCustomForm, which sizes by the form and adds an empty child container so child controls
 * can still be placed. Any other control goes through HandleCustomControl, which adds no child
 * container. GetMessage picks one of three resource messages from the AssemblyName and
 * ControlAssemblyName properties.
 */
using System;
using System.Globalization;
using System.Text;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.FormTree;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.ResxResourceReader.MappedEntities;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Common;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.Handlers
{
	/// <summary>
	/// Class which generates markup of a unsupported control.
	/// </summary>
	internal class UnsupportedControlHandler : IControlHandler
	{
		/// <summary>
		/// If either dimension is below its threshold, the icon replaces the text; e.g. 120x20
		/// shows the icon because 20 &lt; 30.
		/// </summary>
		private const int MinHeight = 30;
		private const int MinWidth = 100;

		/// <summary>
		/// Create markup indicating unsupported control.
		/// </summary>
		/// <param name="node">The node in the <see cref="FormTree"/> which represents the unsupported control</param>
		/// <param name="context">Helper class which provides the necessary information and utility in order to create markup</param>
		/// <returns>An object of type <see cref="ControlHandlerResponse"/> which provides information about the structure of the markup</returns>
		public IControlHandlerResponse Handle(FormTreeNode node, ControlHandlerContext context)
		{
			// Only the root key "$this" counts as the form itself; every other key is a control.
			if (!node.Key.Equals("$this", StringComparison.Ordinal))
			{
				return HandleCustomControl(node, context);
			}

			return HandleCustomForm(node, context);
		}

		private IControlHandlerResponse HandleCustomForm(FormTreeNode node, ControlHandlerContext context)
		{
			HtmlAgilityPack.HtmlNode parentContainer = context.HtmlDocument.CreateElement("div");
			HtmlAgilityPack.HtmlNode childContainer = context.HtmlDocument.CreateElement("div");
			HtmlAgilityPack.HtmlNode messageDiv = context.HtmlDocument.CreateElement("div");
			HtmlAgilityPack.HtmlNode styledMessageSpan = context.HtmlDocument.CreateElement("span");

			// The form is sized with GetFormSize rather than GetSize, unlike HandleCustomControl.
			MappedSize size = ControlHandlerHelper.GetFormSize(node.Properties);
			MappedPoint location = ControlHandlerHelper.GetLocation(node.Properties);
			string styles = ControlHandlerHelper.CreateStylesFromSize(size) + ControlHandlerHelper.CreateStylesFromLocation(location);

			string message = GetMessage(node);
			InitMessageSpan(styledMessageSpan, message, size);

			parentContainer.Attributes.Add("style", styles + GetParentDivStyle());
			messageDiv.Attributes.Add("style", GetMessageDivStyle());

			messageDiv.ChildNodes.Add(styledMessageSpan);
			parentContainer.ChildNodes.Add(messageDiv);
			// The empty childContainer follows the message div and is returned as the response's
			// second element, giving nested controls a place to go.
			parentContainer.ChildNodes.Add(childContainer);

			return new ControlHandlerResponse(parentContainer, childContainer, true);
		}

		private IControlHandlerResponse HandleCustomControl(FormTreeNode node, ControlHandlerContext context)
		{
			HtmlAgilityPack.HtmlNode parentContainer = context.HtmlDocument.CreateElement("div");
			HtmlAgilityPack.HtmlNode messageDiv = context.HtmlDocument.CreateElement("div");
			HtmlAgilityPack.HtmlNode styledMessageSpan = context.HtmlDocument.CreateElement("span");

			MappedSize size = ControlHandlerHelper.GetSize(node.Properties);
			MappedPoint location = ControlHandlerHelper.GetLocation(node.Properties);
			string styles = ControlHandlerHelper.CreateStylesFromSize(size) + ControlHandlerHelper.CreateStylesFromLocation(location);

			string message = GetMessage(node);
			InitMessageSpan(styledMessageSpan, message, size);

			parentContainer.Attributes.Add("style", styles + GetParentDivStyle());
			messageDiv.Attributes.Add("style", GetMessageDivStyle());

			messageDiv.ChildNodes.Add(styledMessageSpan);
			parentContainer.ChildNodes.Add(messageDiv);

			return new ControlHandlerResponse(parentContainer, true);
		}

		private void InitMessageSpan(HtmlAgilityPack.HtmlNode messageSpan, string message, MappedSize parentSize)
		{
			// Either a too-low height or a too-narrow width triggers the icon; both branches then
			// set the same title, so the full message stays available on hover.
			if (parentSize.Height < MinHeight || parentSize.Width < MinWidth)
			{
				messageSpan.InnerHtml = "&#9888;";
				messageSpan.Attributes.Add("style", GetSpanWithIconStyle());
			}
			else
			{
				// The message is HTML-encoded before insertion, so a control key containing markup
				// characters shows as text.
				messageSpan.InnerHtml = HtmlAgilityPack.HtmlDocument.HtmlEncode(message);
				messageSpan.Attributes.Add("style", GetSpanWithMessageStyle());
			}

			messageSpan.Attributes.Add("title", message);
		}

		private string GetMessage(FormTreeNode node)
		{
			// The generic ControlNotSupported text is used when either property is missing or
			// ControlAssemblyName starts with "System.Windows.Forms.". Otherwise, a
			// ControlAssemblyName that starts with the AssemblyName value gives
			// CannotDisplayControl, e.g. "App" and "App.Widgets"; "Other.Lib" would give
			// ControlInExternalLibrary.
			if (!(node.Properties.TryGetValue("AssemblyName", out object controlNamespaceValue) &&
				node.Properties.TryGetValue("ControlAssemblyName", out object controlAssemblyNameValue)) ||
				controlAssemblyNameValue.ToString().StartsWith("System.Windows.Forms.", StringComparison.Ordinal))
			{
				// The control key fills the message's format placeholder in every branch.
				return string.Format(CultureInfo.InvariantCulture, StringResources.ControlNotSupported, node.Key);
			}
			
			// if the control is from a library different than the one the controls are being rendered from,
			// most likely it's a custom control from the user, which we cannot support
			var msgToDisplay = controlAssemblyNameValue.ToString().StartsWith(controlNamespaceValue.ToString(), StringComparison.Ordinal) ?
				StringResources.CannotDisplayControl :
				StringResources.ControlInExternalLibrary;

			return string.Format(CultureInfo.InvariantCulture, msgToDisplay, node.Key);
		}

		private string GetParentDivStyle()
		{
			return new StringBuilder().AppendAll(
				"overflow: hidden;").ToString();
		}

		/// <summary>
		/// The flex box fills the parent, so the span's auto margin centers the message or icon
		/// both ways.
		/// </summary>
		private string GetMessageDivStyle()
		{
			return new StringBuilder().AppendAll(
				"display: flex;",
				"width: 100%;",
				"height: 100%;",
				"border: 1px solid lightgray;",
				"border-radius: 1px;",
				"box-sizing: border-box;",
				"color: gray;",
				"overflow: hidden;").ToString();
		}

		private string GetSpanWithIconStyle()
		{
			return new StringBuilder().AppendAll(
				"margin: auto;",
				"overflow: hidden;").ToString();
		}

		/// <summary>
		/// A long message stays on one line and is cut with an ellipsis.
		/// </summary>
		private string GetSpanWithMessageStyle()
		{
			return new StringBuilder().AppendAll(
				"margin: auto;",
				"white-space: nowrap;",
				"overflow: hidden;",
				"text-overflow: ellipsis;").ToString();
		}
	}
}
