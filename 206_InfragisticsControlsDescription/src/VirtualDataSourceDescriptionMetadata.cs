using System;
using System.Collections.Generic;
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	/// <summary>
	/// Support class that registers the metadata for the type VirtualDataSourceDescription.
	/// </summary>
	public class VirtualDataSourceDescriptionMetadata
	{
		/// <summary>
		/// The metadata context for <see cref="Infragistics.Controls.Description.VirtualDataSourceDescription"/>
		/// </summary>
		#region _metadata
		private static Dictionary<string, string> _metadata = null;

		private static void EnsureMetadata(TypeDescriptionContext context)
		{
			// The dictionary is filled once and shared by every context.
			if (VirtualDataSourceDescriptionMetadata._metadata == null)
			{
				VirtualDataSourceDescriptionMetadata._metadata = new Dictionary<string, string>();
				FillMetadata(VirtualDataSourceDescriptionMetadata._metadata);
			}

			// A context that already holds this dictionary skips marking it seen again.
			if (context.HasMetadata(VirtualDataSourceDescriptionMetadata._metadata))
				return;

			context.MarkSeen(VirtualDataSourceDescriptionMetadata._metadata);
		}

		internal static void FillMetadata(Dictionary<string, string> metadata)
		{
			// Base data source entries are copied first, so the keys written below replace any
			// base entry with the same name.
			BaseDataSourceDescriptionMetadata.FillMetadata(metadata);
			metadata["IsSectionCollapsable"] = @"Boolean";
			metadata["IsSectionExpandedDefault"] = @"Boolean";
			metadata["PageSizeRequested"] = @"Number:int";
			metadata["MaxCachedPages"] = @"Number:int";
			metadata["ActualPageSize"] = @"Number:int";
			metadata["ConcurrencyTag"] = @"String";
			metadata["IsBatchingEnabled"] = @"Boolean";
		}
		#endregion
		/// <summary>
		/// Registers the description for type 
		/// <see cref="Infragistics.Controls.Description.VirtualDataSourceDescription"/> 
		/// and its relevant metadata with the specified TypeDescriptionContext.
		/// </summary>
		/// <param name="context">The TypeDescriptionContext into which to register the metadata.</param>
		public static void Register(TypeDescriptionContext context)
		{
			EnsureMetadata(context);

			// The factory key must equal the Type value.
			context.RegisterDescriptionConstructor("VirtualDataSource", delegate() { return new VirtualDataSourceDescription(); });
			context.Register("VirtualDataSource", VirtualDataSourceDescriptionMetadata._metadata);
		}

		/// <summary>
		/// Static constructor
		/// </summary>
		static VirtualDataSourceDescriptionMetadata()
		{
		}
	}

}
