/*
 * Describes the nav drawer item's four properties as type strings and registers them with the
 * context under "WebNavDrawerItem", with a delegate that creates a WebNavDrawerItemDescription.
 * EnsureMetadata fills the static dictionary on the first call and marks it seen only when the
 * context does not already report it.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
	public class WebNavDrawerItemDescriptionMetadata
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
			metadata["__qualifiedNameTS"] = "String:NavDrawerItem";

			metadata["Disabled"] = "Boolean";

			metadata["Active"] = "Boolean";

			// Icon and Content use the same collection type string, so both are described in the
			// same way.
			metadata["Icon"] = "Collection:object:ContentChildCollection:Object";

			metadata["Content"] = "Collection:object:ContentChildCollection:Object";
		}

		public static void Register(TypeDescriptionContext context)
		{
			EnsureMetadata(context);
			context.RegisterDescriptionConstructor("WebNavDrawerItem", delegate() { return new WebNavDrawerItemDescription(); });
			context.Register("WebNavDrawerItem", _metadata);
		}
	}
}
