using System;
using System.Collections.Generic;
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	/// <summary>
	/// Support class that registers the metadata for the type WebAvatarDescription.
	/// </summary>
	public class WebAvatarDescriptionMetadata
	{
		/// <summary>
		/// The metadata context for <see cref="Infragistics.Controls.Description.WebAvatarDescription"/>
		/// </summary>
		#region _metadata
		private static Dictionary<string, string> _metadata = null;

		private static void EnsureMetadata(TypeDescriptionContext context)
		{
			// The dictionary is filled once and shared by every context.
			if (WebAvatarDescriptionMetadata._metadata == null)
			{
				WebAvatarDescriptionMetadata._metadata = new Dictionary<string, string>();
				FillMetadata(WebAvatarDescriptionMetadata._metadata);
			}

			// A context that already holds this dictionary skips marking it seen again.
			if (context.HasMetadata(WebAvatarDescriptionMetadata._metadata))
				return;

			context.MarkSeen(WebAvatarDescriptionMetadata._metadata);
		}

		internal static void FillMetadata(Dictionary<string, string> metadata)
		{
			// The double-underscore key is an entry about the type itself, not a property.
			metadata["__qualifiedNameTS"] = @"String:Avatar";
			metadata["Src"] = @"String";
			metadata["Alt"] = @"String";
			metadata["Initials"] = @"String";
			metadata["Shape"] = @"ExportedType:string:AvatarShape";
			// The @names entry lists the allowed values, separated by semicolons.
			metadata["Shape@names"] = @"Circle;Rounded;Square";
			metadata["Size"] = @"ExportedType:string:SizableComponentSize";
			metadata["Size@names"] = @"Large;Small;Medium";
			metadata["Content"] = @"Collection:object:ContentChildCollection:Object";
		}
		#endregion
		/// <summary>
		/// Registers the description for type 
		/// <see cref="Infragistics.Controls.Description.WebAvatarDescription"/> 
		/// and its relevant metadata with the specified TypeDescriptionContext.
		/// </summary>
		/// <param name="context">The TypeDescriptionContext into which to register the metadata.</param>
		public static void Register(TypeDescriptionContext context)
		{
			EnsureMetadata(context);

			// The factory key must equal the Type value.
			context.RegisterDescriptionConstructor("WebAvatar", delegate() { return new WebAvatarDescription(); });
			context.Register("WebAvatar", WebAvatarDescriptionMetadata._metadata);
		}

		/// <summary>
		/// Static constructor
		/// </summary>
		static WebAvatarDescriptionMetadata()
		{
		}
	}

}
