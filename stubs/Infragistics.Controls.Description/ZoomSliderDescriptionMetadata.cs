// Stand-in for Infragistics' ZoomSliderDescriptionMetadata (Infragistics.Controls.Description): registers the
// ZoomSlider description type.
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
	public class ZoomSliderDescriptionMetadata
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

		/// <summary>
		/// Empty in this stub; the library's version fills this with the ZoomSlider description's
		/// property names and types.
		/// </summary>
		internal static void FillMetadata(Dictionary<string, string> metadata)
		{
		}

		public static void Register(TypeDescriptionContext context)
		{
			EnsureMetadata(context);
			context.RegisterDescriptionConstructor("ZoomSlider", delegate() { return new ZoomSliderDescription(); });
			context.Register("ZoomSlider", _metadata);
		}
	}
}
