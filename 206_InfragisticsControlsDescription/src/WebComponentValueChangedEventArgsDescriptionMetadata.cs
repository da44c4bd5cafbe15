/*
 * Builds the name-to-type strings for the value-changed event argument and registers them with a
 * TypeDescriptionContext under "WebComponentValueChangedEventArgs", along with a delegate that
 * creates a new description. Register must call EnsureMetadata first, because that is what fills
 * the static dictionary it then passes to context.Register.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
	public class WebComponentValueChangedEventArgsDescriptionMetadata
	{
		private static Dictionary<string, string> _metadata;

		private static void EnsureMetadata(TypeDescriptionContext context)
		{
			// The dictionary is built once and is then reused for every context passed in later.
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
			metadata["__qualifiedNameTS"] = "String:ComponentValueChangedEventArgs";

			metadata["Detail"] = "String";
		}

		public static void Register(TypeDescriptionContext context)
		{
			EnsureMetadata(context);
			context.RegisterDescriptionConstructor("WebComponentValueChangedEventArgs", delegate() { return new WebComponentValueChangedEventArgsDescription(); });
			context.Register("WebComponentValueChangedEventArgs", _metadata);
		}
	}
}
