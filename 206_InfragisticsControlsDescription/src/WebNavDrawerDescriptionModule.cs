/*
 * Registers nav drawer descriptions by handing the context straight to
 * WebNavDrawerDescriptionMetadata.Register.
 */
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
	[DontObfuscate]
	public class WebNavDrawerDescriptionModule
	{
		public static void Register(TypeDescriptionContext context)
		{
			WebNavDrawerDescriptionMetadata.Register(context);
		}
	}
}
