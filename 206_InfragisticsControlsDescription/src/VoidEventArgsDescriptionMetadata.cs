using System.Collections.Generic;
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	/// <summary>
	/// Support class that registers the metadata for the type VoidEventArgsDescription.
	/// </summary>
	public class VoidEventArgsDescriptionMetadata
	{
		/// <summary>
		/// The metadata context for <see cref="Infragistics.Controls.Description.VoidEventArgsDescription"/>
		/// </summary>
		#region _metadata
		private static Dictionary<string, string> _metadata = null;

		private static void EnsureMetadata(TypeDescriptionContext context)
		{
			// The dictionary is filled once, even though it stays empty.
			if (VoidEventArgsDescriptionMetadata._metadata == null)
			{
				VoidEventArgsDescriptionMetadata._metadata = new Dictionary<string, string>();
				FillMetadata(VoidEventArgsDescriptionMetadata._metadata);
			}

			// A context that already holds this dictionary skips marking it seen again.
			if (context.HasMetadata(VoidEventArgsDescriptionMetadata._metadata))
				return;

			context.MarkSeen(VoidEventArgsDescriptionMetadata._metadata);
		}

		/// <summary>
		/// Left empty on purpose, so the registered dictionary has no entries.
		/// </summary>
		internal static void FillMetadata(Dictionary<string, string> metadata)
		{
		}
		#endregion
		/// <summary>
		/// Registers the description for type 
		/// <see cref="Infragistics.Controls.Description.VoidEventArgsDescription"/> 
		/// and its relevant metadata with the specified TypeDescriptionContext.
		/// </summary>
		/// <param name="context">The TypeDescriptionContext into which to register the metadata.</param>
		public static void Register(TypeDescriptionContext context)
		{
			EnsureMetadata(context);

			// The factory key must equal the Type value.
			context.RegisterDescriptionConstructor("VoidEventArgs", delegate() { return new VoidEventArgsDescription(); });
			context.Register("VoidEventArgs", VoidEventArgsDescriptionMetadata._metadata);
		}

		/// <summary>
		/// Static constructor
		/// </summary>
		static VoidEventArgsDescriptionMetadata()
		{
		}
	}

}
