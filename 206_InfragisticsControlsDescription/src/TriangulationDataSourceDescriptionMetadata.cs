using System.Collections.Generic;
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	/// <summary>
	/// Support class that registers the metadata for the type TriangulationDataSourceDescription.
	/// </summary>
	public class TriangulationDataSourceDescriptionMetadata
	{
		/// <summary>
		/// The metadata context for <see cref="Infragistics.Controls.Description.TriangulationDataSourceDescription"/>
		/// </summary>
		#region _metadata
		private static Dictionary<string, string> _metadata = null;

		private static void EnsureMetadata(TypeDescriptionContext context)
		{
			// The dictionary is built once per process and shared by every context that registers
			// this type.
			if (TriangulationDataSourceDescriptionMetadata._metadata == null)
			{
				TriangulationDataSourceDescriptionMetadata._metadata = new Dictionary<string, string>();
				FillMetadata(TriangulationDataSourceDescriptionMetadata._metadata);
			}

			// Each context records the dictionaries it has seen, so a second Register on the same
			// context stops here and does not repeat the nested registration.
			if (context.HasMetadata(TriangulationDataSourceDescriptionMetadata._metadata))
				return;

			// Marked seen before the nested Register call, so a registration that leads back to
			// this type returns at the check above instead of recursing.
			context.MarkSeen(TriangulationDataSourceDescriptionMetadata._metadata);
			// The event reference relies on AsyncCompletedEventArgs being registered in the same
			// context, so that type is registered here.
			AsyncCompletedEventArgsDescriptionMetadata.Register(context);
		}

		internal static void FillMetadata(Dictionary<string, string> metadata)
		{
			// Tags ImportCompletedRef as a reference to the importCompleted event rather than as a
			// plain string.
			metadata["ImportCompletedRef"] = @"EventRef::importCompleted";
		}
		#endregion
		/// <summary>
		/// Registers the description for type 
		/// <see cref="Infragistics.Controls.Description.TriangulationDataSourceDescription"/> 
		/// and its relevant metadata with the specified TypeDescriptionContext.
		/// </summary>
		/// <param name="context">The TypeDescriptionContext into which to register the metadata.</param>
		public static void Register(TypeDescriptionContext context)
		{
			// Metadata is filled and marked seen before the factory and the type name are
			// registered.
			EnsureMetadata(context);

			// The name passed here must match the Type property, or a lookup by type name will not
			// find this factory.
			context.RegisterDescriptionConstructor("TriangulationDataSource", delegate() { return new TriangulationDataSourceDescription(); });
			context.Register("TriangulationDataSource", TriangulationDataSourceDescriptionMetadata._metadata);
		}

		/// <summary>
		/// Static constructor
		/// </summary>
		static TriangulationDataSourceDescriptionMetadata()
		{
		}
	}

}
