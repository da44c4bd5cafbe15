using System.Collections.Generic;
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	/// <summary>
	/// Support class that registers the metadata for the type UploadDataCompletedEventArgsDescription.
	/// </summary>
	public class UploadDataCompletedEventArgsDescriptionMetadata
	{
		/// <summary>
		/// The metadata context for <see cref="Infragistics.Controls.Description.UploadDataCompletedEventArgsDescription"/>
		/// </summary>
		#region _metadata
		private static Dictionary<string, string> _metadata = null;

		private static void EnsureMetadata(TypeDescriptionContext context)
		{
			// The dictionary is built once and then shared by all contexts.
			if (UploadDataCompletedEventArgsDescriptionMetadata._metadata == null)
			{
				UploadDataCompletedEventArgsDescriptionMetadata._metadata = new Dictionary<string, string>();
				FillMetadata(UploadDataCompletedEventArgsDescriptionMetadata._metadata);
			}

			// A context that already holds this dictionary is left unchanged.
			if (context.HasMetadata(UploadDataCompletedEventArgsDescriptionMetadata._metadata))
				return;

			context.MarkSeen(UploadDataCompletedEventArgsDescriptionMetadata._metadata);
		}

		internal static void FillMetadata(Dictionary<string, string> metadata)
		{
			// Copies the base type's entries, since this class declares no properties of its own.
			AsyncCompletedEventArgsDescriptionMetadata.FillMetadata(metadata);
		}
		#endregion
		/// <summary>
		/// Registers the description for type 
		/// <see cref="Infragistics.Controls.Description.UploadDataCompletedEventArgsDescription"/> 
		/// and its relevant metadata with the specified TypeDescriptionContext.
		/// </summary>
		/// <param name="context">The TypeDescriptionContext into which to register the metadata.</param>
		public static void Register(TypeDescriptionContext context)
		{
			EnsureMetadata(context);

			// The factory key must equal the overridden Type value.
			context.RegisterDescriptionConstructor("UploadDataCompletedEventArgs", delegate() { return new UploadDataCompletedEventArgsDescription(); });
			context.Register("UploadDataCompletedEventArgs", UploadDataCompletedEventArgsDescriptionMetadata._metadata);
		}

		/// <summary>
		/// Static constructor
		/// </summary>
		static UploadDataCompletedEventArgsDescriptionMetadata()
		{
		}
	}

}
