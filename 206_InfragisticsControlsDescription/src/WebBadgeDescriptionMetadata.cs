using System;
using System.Collections.Generic;
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	/// <summary>
	/// Support class that registers the metadata for the type WebBadgeDescription.
	/// </summary>
	public class WebBadgeDescriptionMetadata
	{
		/// <summary>
		/// The metadata context for <see cref="Infragistics.Controls.Description.WebBadgeDescription"/>
		/// </summary>
		#region _metadata
		private static Dictionary<string, string> _metadata = null;

		private static void EnsureMetadata(TypeDescriptionContext context)
		{
			// The dictionary is filled once and shared by every context.
			if (WebBadgeDescriptionMetadata._metadata == null)
			{
				WebBadgeDescriptionMetadata._metadata = new Dictionary<string, string>();
				FillMetadata(WebBadgeDescriptionMetadata._metadata);
			}

			// A context that already holds this dictionary skips marking it seen again.
			if (context.HasMetadata(WebBadgeDescriptionMetadata._metadata))
				return;

			context.MarkSeen(WebBadgeDescriptionMetadata._metadata);
		}

		internal static void FillMetadata(Dictionary<string, string> metadata)
		{
			metadata["__qualifiedNameTS"] = @"String:Badge";
			metadata["Variant"] = @"ExportedType:string:BadgeVariant";
			// The allowed variant names, separated by semicolons.
			metadata["Variant@names"] = @"Primary;Info;Success;Warning;Danger";
			metadata["Outlined"] = @"Boolean";
			metadata["Shape"] = @"ExportedType:string:BadgeShape";
			metadata["Shape@names"] = @"Rounded;Square";
			metadata["Content"] = @"Collection:object:ContentChildCollection:Object";
		}
		#endregion
		/// <summary>
		/// Registers the description for type 
		/// <see cref="Infragistics.Controls.Description.WebBadgeDescription"/> 
		/// and its relevant metadata with the specified TypeDescriptionContext.
		/// </summary>
		/// <param name="context">The TypeDescriptionContext into which to register the metadata.</param>
		public static void Register(TypeDescriptionContext context)
		{
			EnsureMetadata(context);

			// The factory key must equal the Type value.
			context.RegisterDescriptionConstructor("WebBadge", delegate() { return new WebBadgeDescription(); });
			context.Register("WebBadge", WebBadgeDescriptionMetadata._metadata);
		}

		/// <summary>
		/// Static constructor
		/// </summary>
		static WebBadgeDescriptionMetadata()
		{
		}
	}

}
