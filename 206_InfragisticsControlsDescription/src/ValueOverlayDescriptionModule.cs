/*
 * Registers the ValueOverlay description's constructor and property metadata with a
 * TypeDescriptionContext by passing the context to its metadata class.
 */
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	[System.Runtime.CompilerServices.DontObfuscateAttribute]
	public class ValueOverlayDescriptionModule
	{
		public static void Register(TypeDescriptionContext context)
		{
			ValueOverlayDescriptionMetadata.Register(context);
		}
	}
}
