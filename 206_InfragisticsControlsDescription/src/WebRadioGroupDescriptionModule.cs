/*
 * Registers radio group descriptions by passing the context to
 * WebRadioGroupDescriptionMetadata.Register.
 */
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
	[DontObfuscate]
	public class WebRadioGroupDescriptionModule
	{
		public static void Register(TypeDescriptionContext context)
		{
			WebRadioGroupDescriptionMetadata.Register(context);
		}
	}
}
