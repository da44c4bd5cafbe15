/*
 * Ripple description with no state of its own; it only reports its type key, "WebRipple".
 */
using System;
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
	[DontHide, DontObfuscate]
	public class WebRippleDescription : Description
	{
		public virtual string Type
		{
			get { return "WebRipple"; }
		}

		public WebRippleDescription()
		{
		}
	}
}
