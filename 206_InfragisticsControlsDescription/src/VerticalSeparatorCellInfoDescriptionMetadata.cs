using System.Collections.Generic;
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	/// <summary>
	/// Support class that registers the metadata for the type VerticalSeparatorCellInfoDescription.
	/// </summary>
	public class VerticalSeparatorCellInfoDescriptionMetadata
	{
		/// <summary>
		/// The metadata context for <see cref="Infragistics.Controls.Description.VerticalSeparatorCellInfoDescription"/>
		/// </summary>
		#region _metadata
		private static Dictionary<string, string> _metadata = null;

		private static void EnsureMetadata(TypeDescriptionContext context)
		{
			// The dictionary is filled once and shared by every context.
			if (VerticalSeparatorCellInfoDescriptionMetadata._metadata == null)
			{
				VerticalSeparatorCellInfoDescriptionMetadata._metadata = new Dictionary<string, string>();
				FillMetadata(VerticalSeparatorCellInfoDescriptionMetadata._metadata);
			}

			// A context that already holds this dictionary skips marking it seen again.
			if (context.HasMetadata(VerticalSeparatorCellInfoDescriptionMetadata._metadata))
				return;

			context.MarkSeen(VerticalSeparatorCellInfoDescriptionMetadata._metadata);
		}

		internal static void FillMetadata(Dictionary<string, string> metadata)
		{
			// Inherits all of its entries from CellInfo, since this class declares no properties
			// of its own.
			CellInfoDescriptionMetadata.FillMetadata(metadata);
		}
		#endregion
		/// <summary>
		/// Registers the description for type 
		/// <see cref="Infragistics.Controls.Description.VerticalSeparatorCellInfoDescription"/> 
		/// and its relevant metadata with the specified TypeDescriptionContext.
		/// </summary>
		/// <param name="context">The TypeDescriptionContext into which to register the metadata.</param>
		public static void Register(TypeDescriptionContext context)
		{
			EnsureMetadata(context);

			// The factory key must equal the Type value.
			context.RegisterDescriptionConstructor("VerticalSeparatorCellInfo", delegate() { return new VerticalSeparatorCellInfoDescription(); });
			context.Register("VerticalSeparatorCellInfo", VerticalSeparatorCellInfoDescriptionMetadata._metadata);
		}

		/// <summary>
		/// Static constructor
		/// </summary>
		static VerticalSeparatorCellInfoDescriptionMetadata()
		{
		}
	}

}
