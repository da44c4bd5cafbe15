using System.Collections.Generic;
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	/// <summary>
	/// Support class that registers the metadata for the type UploadStringCompletedEventArgsDescription.
	/// </summary>
	public class UploadStringCompletedEventArgsDescriptionMetadata
	{
		/// <summary>
		/// The metadata context for <see cref="Infragistics.Controls.Description.UploadStringCompletedEventArgsDescription"/>
		/// </summary>
		#region _metadata
		private static Dictionary<string, string> _metadata = null;

		private static void EnsureMetadata(TypeDescriptionContext context)
		{
			// The dictionary is filled once and shared by every context.
			if (UploadStringCompletedEventArgsDescriptionMetadata._metadata == null)
			{
				UploadStringCompletedEventArgsDescriptionMetadata._metadata = new Dictionary<string, string>();
				FillMetadata(UploadStringCompletedEventArgsDescriptionMetadata._metadata);
			}

			// A context that already holds this dictionary skips marking it seen again.
			if (context.HasMetadata(UploadStringCompletedEventArgsDescriptionMetadata._metadata))
				return;

			context.MarkSeen(UploadStringCompletedEventArgsDescriptionMetadata._metadata);
		}

		internal static void FillMetadata(Dictionary<string, string> metadata)
		{
			// Copies the base type's entries, since this class declares no properties of its own.
			AsyncCompletedEventArgsDescriptionMetadata.FillMetadata(metadata);
		}
		#endregion
		/// <summary>
		/// Registers the description for type 
		/// <see cref="Infragistics.Controls.Description.UploadStringCompletedEventArgsDescription"/> 
		/// and its relevant metadata with the specified TypeDescriptionContext.
		/// </summary>
		/// <param name="context">The TypeDescriptionContext into which to register the metadata.</param>
		public static void Register(TypeDescriptionContext context)
		{
			EnsureMetadata(context);

			// The factory key must equal the overridden Type value.
			context.RegisterDescriptionConstructor("UploadStringCompletedEventArgs", delegate() { return new UploadStringCompletedEventArgsDescription(); });
			context.Register("UploadStringCompletedEventArgs", UploadStringCompletedEventArgsDescriptionMetadata._metadata);
		}

		/// <summary>
		/// Static constructor
		/// </summary>
		static UploadStringCompletedEventArgsDescriptionMetadata()
		{
		}
	}

}
