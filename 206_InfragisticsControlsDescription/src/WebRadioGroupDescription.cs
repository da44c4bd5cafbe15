/*
 * Radio group description with an alignment string and a content array; each setter stores the
 * value and then calls MarkDirty with the property name.
 */
using System;
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
	[DontHide, DontObfuscate]
	public class WebRadioGroupDescription : Description
	{
		private string _alignment;
		private object[] _content;

		public virtual string Type
		{
			get { return "WebRadioGroup"; }
		}

		public WebRadioGroupDescription()
		{
		}

		/// <summary>
		/// Any string is accepted here; the metadata lists Vertical and Horizontal as the names.
		/// </summary>
		[ClientName("alignment")]
		public string Alignment
		{
			get { return _alignment; }
			set
			{
				_alignment = value;
				MarkDirty("Alignment");
			}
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
