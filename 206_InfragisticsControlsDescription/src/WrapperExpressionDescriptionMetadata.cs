/*
 * Builds the wrapper expression metadata on top of the filter expression entries and registers it
 * under "WrapperExpression". When the context does not yet report this dictionary, it also
 * registers the filter expression metadata.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
	public class WrapperExpressionDescriptionMetadata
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
			// This runs after MarkSeen, so the wrapper dictionary is already marked when the base
			// registration starts.
			FilterExpressionDescriptionMetadata.Register(context);
		}

		internal static void FillMetadata(Dictionary<string, string> metadata)
		{
			FilterExpressionDescriptionMetadata.FillMetadata(metadata);

			metadata["InnerExpression"] = "ExportedType:IFilterExpression";

			metadata["Expression"] = "ExportedType:FilterExpression";

			metadata["PropertyName"] = "String";
		}

		public static void Register(TypeDescriptionContext context)
		{
			EnsureMetadata(context);
			// No constructor delegate is registered here, because WrapperExpressionDescription is
			// abstract and cannot be created.
			context.Register("WrapperExpression", _metadata);
		}
	}
}
