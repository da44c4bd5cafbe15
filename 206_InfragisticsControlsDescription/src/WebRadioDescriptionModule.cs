/*
 * Registers radio descriptions by passing the context to WebRadioDescriptionMetadata.Register.
 */
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
	[DontObfuscate]
	public class WebRadioDescriptionModule
	{
		public static void Register(TypeDescriptionContext context)
		{
			WebRadioDescriptionMetadata.Register(context);
		}
	}
}
