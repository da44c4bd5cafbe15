/*
 * Registers the WebAvatar description's constructor and property metadata with a
 * TypeDescriptionContext by passing the context to its metadata class.
 */
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	[System.Runtime.CompilerServices.DontObfuscateAttribute]
	public class WebAvatarDescriptionModule
	{
		public static void Register(TypeDescriptionContext context)
		{
			WebAvatarDescriptionMetadata.Register(context);
		}
	}
}
