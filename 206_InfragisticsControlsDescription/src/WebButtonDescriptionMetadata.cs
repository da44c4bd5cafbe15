using System;
using System.Collections.Generic;
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	/// <summary>
	/// Support class that registers the metadata for the type WebButtonDescription.
	/// </summary>
	public class WebButtonDescriptionMetadata
	{
		/// <summary>
		/// The metadata context for <see cref="Infragistics.Controls.Description.WebButtonDescription"/>
		/// </summary>
		#region _metadata
		private static Dictionary<string, string> _metadata = null;

		private static void EnsureMetadata(TypeDescriptionContext context)
		{
			// The dictionary is filled once and shared by every context.
			if (WebButtonDescriptionMetadata._metadata == null)
			{
				WebButtonDescriptionMetadata._metadata = new Dictionary<string, string>();
				FillMetadata(WebButtonDescriptionMetadata._metadata);
			}

			// A context that already holds this dictionary skips marking it seen again.
			if (context.HasMetadata(WebButtonDescriptionMetadata._metadata))
				return;

			context.MarkSeen(WebButtonDescriptionMetadata._metadata);
		}

		internal static void FillMetadata(Dictionary<string, string> metadata)
		{
			// Base button entries are copied first, so the keys written below, such as
			// __qualifiedNameTS, replace any base entry with the same name.
			WebButtonBaseDescriptionMetadata.FillMetadata(metadata);
			metadata["__qualifiedNameTS"] = @"String:Button";
			metadata["Variant"] = @"ExportedType:string:ButtonVariant";
			// The allowed variant names, separated by semicolons.
			metadata["Variant@names"] = @"Flat;Contained;Outlined;Fab";
			metadata["Prefix"] = @"Collection:object:ContentChildCollection:Object";
			metadata["Content"] = @"Collection:object:ContentChildCollection:Object";
			metadata["Suffix"] = @"Collection:object:ContentChildCollection:Object";
		}
		#endregion
		/// <summary>
		/// Registers the description for type 
		/// <see cref="Infragistics.Controls.Description.WebButtonDescription"/> 
		/// and its relevant metadata with the specified TypeDescriptionContext.
		/// </summary>
		/// <param name="context">The TypeDescriptionContext into which to register the metadata.</param>
		public static void Register(TypeDescriptionContext context)
		{
			EnsureMetadata(context);

			// The factory key must equal the Type value.
			context.RegisterDescriptionConstructor("WebButton", delegate() { return new WebButtonDescription(); });
			context.Register("WebButton", WebButtonDescriptionMetadata._metadata);
		}

		/// <summary>
		/// Static constructor
		/// </summary>
		static WebButtonDescriptionMetadata()
		{
		}
	}

}
