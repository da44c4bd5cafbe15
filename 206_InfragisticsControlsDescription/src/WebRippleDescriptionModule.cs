/*
 * Registers ripple descriptions by passing the context to WebRippleDescriptionMetadata.Register.
 */
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
	[DontObfuscate]
	public class WebRippleDescriptionModule
	{
		public static void Register(TypeDescriptionContext context)
		{
			WebRippleDescriptionMetadata.Register(context);
		}
	}
}
