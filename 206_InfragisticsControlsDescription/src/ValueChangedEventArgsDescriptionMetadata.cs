using System.Collections.Generic;
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	/// <summary>
	/// Support class that registers the metadata for the type ValueChangedEventArgsDescription.
	/// </summary>
	public class ValueChangedEventArgsDescriptionMetadata
	{
		/// <summary>
		/// The metadata context for <see cref="Infragistics.Controls.Description.ValueChangedEventArgsDescription"/>
		/// </summary>
		#region _metadata
		private static Dictionary<string, string> _metadata = null;

		private static void EnsureMetadata(TypeDescriptionContext context)
		{
			// The dictionary is filled once and shared by every context.
			if (ValueChangedEventArgsDescriptionMetadata._metadata == null)
			{
				ValueChangedEventArgsDescriptionMetadata._metadata = new Dictionary<string, string>();
				FillMetadata(ValueChangedEventArgsDescriptionMetadata._metadata);
			}

			// A context that already holds this dictionary skips marking it seen again.
			if (context.HasMetadata(ValueChangedEventArgsDescriptionMetadata._metadata))
				return;

			context.MarkSeen(ValueChangedEventArgsDescriptionMetadata._metadata);
		}

		internal static void FillMetadata(Dictionary<string, string> metadata)
		{
			// Both dates use the Date kind, to match their DateTime property type.
			metadata["OldValue"] = @"Date";
			metadata["NewValue"] = @"Date";
		}
		#endregion
		/// <summary>
		/// Registers the description for type 
		/// <see cref="Infragistics.Controls.Description.ValueChangedEventArgsDescription"/> 
		/// and its relevant metadata with the specified TypeDescriptionContext.
		/// </summary>
		/// <param name="context">The TypeDescriptionContext into which to register the metadata.</param>
		public static void Register(TypeDescriptionContext context)
		{
			EnsureMetadata(context);

			// The factory key must equal the Type value.
			context.RegisterDescriptionConstructor("ValueChangedEventArgs", delegate() { return new ValueChangedEventArgsDescription(); });
			context.Register("ValueChangedEventArgs", ValueChangedEventArgsDescriptionMetadata._metadata);
		}

		/// <summary>
		/// Static constructor
		/// </summary>
		static ValueChangedEventArgsDescriptionMetadata()
		{
		}
	}

}
