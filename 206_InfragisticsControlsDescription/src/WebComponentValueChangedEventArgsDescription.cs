/*
 * Describes a value-changed event argument with one string, Detail; each assignment stores the
 * value and then calls MarkDirty with "Detail".
 */
using System;
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
	[DontHide, DontObfuscate]
	public class WebComponentValueChangedEventArgsDescription : Description
	{
		private string _detail;

		/// <summary>
		/// Returns the same key that WebComponentValueChangedEventArgsDescriptionMetadata.Register
		/// uses for this type.
		/// </summary>
		public virtual string Type
		{
			get { return "WebComponentValueChangedEventArgs"; }
		}

		public WebComponentValueChangedEventArgsDescription()
		{
		}

		[ClientName("detail")]
		public string Detail
		{
			get { return _detail; }
			set
			{
				_detail = value;
				MarkDirty("Detail");
			}
		}
	}
}
