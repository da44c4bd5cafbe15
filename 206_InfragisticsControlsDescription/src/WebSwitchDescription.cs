/*
 * Switch description that adds a Content array to the checkbox base state and reports "WebSwitch"
 * as its type.
 */
using System;
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
	[DontHide, DontObfuscate]
	public class WebSwitchDescription : WebCheckboxBaseDescription
	{
		/// <summary>
		/// Stored by reference; the setter calls MarkDirty with "Content".
		/// </summary>
		private object[] _content;

		public override string Type
		{
			get { return "WebSwitch"; }
		}

		public WebSwitchDescription()
		{
		}

		[ClientName("content")]
		public object[] Content
		{
			get { return _content; }
			set
			{
				_content = value;
				MarkDirty("Content");
			}
		}
	}
}
