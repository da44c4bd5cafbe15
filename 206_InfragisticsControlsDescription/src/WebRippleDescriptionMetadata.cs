/*
 * Registers the ripple's metadata and a constructor delegate under "WebRipple". EnsureMetadata
 * builds the static dictionary once, then marks it seen unless the context already reports it.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
	public class WebRippleDescriptionMetadata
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
			// The only entry is the qualified name, because the ripple description declares no
			// properties.
			metadata["__qualifiedNameTS"] = "String:Ripple";
		}

		public static void Register(TypeDescriptionContext context)
		{
			EnsureMetadata(context);
			context.RegisterDescriptionConstructor("WebRipple", delegate() { return new WebRippleDescription(); });
			context.Register("WebRipple", _metadata);
		}
	}
}
