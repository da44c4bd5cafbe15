/*
 * Registers the WebBadge description's constructor and property metadata with a
 * TypeDescriptionContext by passing the context to its metadata class.
 */
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	[System.Runtime.CompilerServices.DontObfuscateAttribute]
	public class WebBadgeDescriptionModule
	{
		public static void Register(TypeDescriptionContext context)
		{
			WebBadgeDescriptionMetadata.Register(context);
		}
	}
}
