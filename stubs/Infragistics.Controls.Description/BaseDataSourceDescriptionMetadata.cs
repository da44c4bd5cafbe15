// Stand-in for Infragistics' BaseDataSourceDescriptionMetadata (Infragistics.Controls.Description): registers the
// BaseDataSource description type; the metadata of derived types starts from its (empty) metadata.
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
	public class BaseDataSourceDescriptionMetadata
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
				return;
			context.MarkSeen(_metadata);
		}

		internal static void FillMetadata(Dictionary<string, string> metadata)
		{
		}

		public static void Register(TypeDescriptionContext context)
		{
			EnsureMetadata(context);
			context.RegisterDescriptionConstructor("BaseDataSource", delegate() { return new BaseDataSourceDescription(); });
			context.Register("BaseDataSource", _metadata);
		}
	}
}
