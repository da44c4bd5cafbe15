using System.Collections.Generic;
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	/// <summary>
	/// Support class that registers the metadata for the type TriangulationStatusEventArgsDescription.
	/// </summary>
	public class TriangulationStatusEventArgsDescriptionMetadata
	{
		/// <summary>
		/// The metadata context for <see cref="Infragistics.Controls.Description.TriangulationStatusEventArgsDescription"/>
		/// </summary>
		#region _metadata
		private static Dictionary<string, string> _metadata = null;

		private static void EnsureMetadata(TypeDescriptionContext context)
		{
			// The dictionary is filled only on the first call and then reused by every context.
			if (TriangulationStatusEventArgsDescriptionMetadata._metadata == null)
			{
				TriangulationStatusEventArgsDescriptionMetadata._metadata = new Dictionary<string, string>();
				FillMetadata(TriangulationStatusEventArgsDescriptionMetadata._metadata);
			}

			// Returns early when this context has already seen the dictionary, so the registration
			// work runs once per context.
			if (context.HasMetadata(TriangulationStatusEventArgsDescriptionMetadata._metadata))
				return;

			context.MarkSeen(TriangulationStatusEventArgsDescriptionMetadata._metadata);
		}

		internal static void FillMetadata(Dictionary<string, string> metadata)
		{
			// The kind is Number:int, matching the int type of the CurrentStatus property.
			metadata["CurrentStatus"] = @"Number:int";
		}
		#endregion
		/// <summary>
		/// Registers the description for type 
		/// <see cref="Infragistics.Controls.Description.TriangulationStatusEventArgsDescription"/> 
		/// and its relevant metadata with the specified TypeDescriptionContext.
		/// </summary>
		/// <param name="context">The TypeDescriptionContext into which to register the metadata.</param>
		public static void Register(TypeDescriptionContext context)
		{
			EnsureMetadata(context);

			// This key must stay equal to the Type string of the description class.
			context.RegisterDescriptionConstructor("TriangulationStatusEventArgs", delegate() { return new TriangulationStatusEventArgsDescription(); });
			context.Register("TriangulationStatusEventArgs", TriangulationStatusEventArgsDescriptionMetadata._metadata);
		}

		/// <summary>
		/// Static constructor
		/// </summary>
		static TriangulationStatusEventArgsDescriptionMetadata()
		{
		}
	}

}
