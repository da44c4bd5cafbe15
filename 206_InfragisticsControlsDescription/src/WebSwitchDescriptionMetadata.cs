/*
 * Builds the switch's metadata by extending the checkbox base entries, then registers it under
 * "WebSwitch" with a delegate that builds a WebSwitchDescription. EnsureMetadata fills the static
 * dictionary on the first call only.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
	public class WebSwitchDescriptionMetadata
	{
		private static Dictionary<string, string> _metadata;

		private static void EnsureMetadata(TypeDescriptionContext context)
		{
			if (_metadata == null)
			{
				_metadata = new Dictionary<string, string>();
				FillMetadata(_metadata);
			}
			if (context.HasMetadata(_metadata))
			{
				return;
			}
			context.MarkSeen(_metadata);
		}

		internal static void FillMetadata(Dictionary<string, string> metadata)
		{
			// The base entries go in first, so any key written both there and here, such as
			// __qualifiedNameTS if the base sets it, ends up with this method's value.
			WebCheckboxBaseDescriptionMetadata.FillMetadata(metadata);

			metadata["__qualifiedNameTS"] = "String:Switch";

			metadata["Content"] = "Collection:object:ContentChildCollection:Object";
		}

		public static void Register(TypeDescriptionContext context)
		{
			EnsureMetadata(context);
			context.RegisterDescriptionConstructor("WebSwitch", delegate() { return new WebSwitchDescription(); });
			context.Register("WebSwitch", _metadata);
		}
	}
}
