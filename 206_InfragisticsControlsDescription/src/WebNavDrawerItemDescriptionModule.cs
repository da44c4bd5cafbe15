/*
 * Registers nav drawer item descriptions by passing the context to
 * WebNavDrawerItemDescriptionMetadata.Register.
 */
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
	[DontObfuscate]
	public class WebNavDrawerItemDescriptionModule
	{
		public static void Register(TypeDescriptionContext context)
		{
			WebNavDrawerItemDescriptionMetadata.Register(context);
		}
	}
}
