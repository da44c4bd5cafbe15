/*
 * Registers the yesterday expression under "YesterdayExpression", with a constructor delegate and
 * a dictionary filled entirely by WrapperExpressionDescriptionMetadata.FillMetadata. Unlike the
 * wrapper's own class, its EnsureMetadata registers nothing further after MarkSeen.
 */
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
	public class YesterdayExpressionDescriptionMetadata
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
			// The entries match the wrapper's entries exactly, but they live in a separate
			// dictionary registered under this type's key.
			WrapperExpressionDescriptionMetadata.FillMetadata(metadata);
		}

		public static void Register(TypeDescriptionContext context)
		{
			EnsureMetadata(context);
			context.RegisterDescriptionConstructor("YesterdayExpression", delegate() { return new YesterdayExpressionDescription(); });
			context.Register("YesterdayExpression", _metadata);
		}
	}
}
