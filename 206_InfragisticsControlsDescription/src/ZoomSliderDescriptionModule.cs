/*
 * Registers zoom slider descriptions by passing the context to
 * ZoomSliderDescriptionMetadata.Register.
 */
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
	[DontObfuscate]
	public class ZoomSliderDescriptionModule
	{
		public static void Register(TypeDescriptionContext context)
		{
			ZoomSliderDescriptionMetadata.Register(context);
		}
	}
}
