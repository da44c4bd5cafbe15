/*
 * Registers the checkbox base module first and then the switch metadata, so the base registration
 * always runs before the switch's own.
 */
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
	[DontObfuscate]
	public class WebSwitchDescriptionModule
	{
		public static void Register(TypeDescriptionContext context)
		{
			WebCheckboxBaseDescriptionModule.Register(context);
			WebSwitchDescriptionMetadata.Register(context);
		}
	}
}
