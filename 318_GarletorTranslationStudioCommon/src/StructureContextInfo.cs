using System;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Common
{
	/// <summary>
	/// Used to provide information about structure context types that
	/// are displayed graphically whilst in editing mode.
	/// </summary>
	public class StructureContextInfo : IStructureContextInfo
	{
		private readonly IDisplaySettings _displaySettings;

		/// <summary>
		/// Construct StructureContextInfo from the structure context information.
		/// </summary>
		public StructureContextInfo(Garletor.FileTypeSupport.Framework.NativeApi.IContextInfo context, IDisplaySettings displaySettings)
		{
			// Display values come straight from the file-type context, so no resource lookup is
			// needed here.
			_displaySettings = displaySettings;
			ContextType = context.ContextType;

			DisplayCode = context.DisplayCode;
			DisplayName = context.DisplayName;
			// Length-info contexts get their text built from metadata; all other contexts use
			// their own description.
			AdditionalInfo = GetAdditionalInformation(context);
			DefaultBackColor = context.DisplayColor;
		}

		/// <summary>
		/// Construct StructureContextInfo from the structure context information.
		/// </summary>
		public StructureContextInfo(string contextType, IDisplaySettings displaySettings)
		{
			ContextType = contextType;
			_displaySettings = displaySettings;

			// The standard context table takes precedence. Only types missing from it fall back to
			// resource lookups, and in that case AdditionalInfo stays null.
			if (!string.IsNullOrEmpty(contextType) && StandardContextTypes.StandardContextData.ContainsKey(contextType))
			{
				StandardContextTypes.ContextData context = StandardContextTypes.StandardContextData[contextType];
				DisplayCode = context.Code;
				DisplayName = context.Name;
				AdditionalInfo = context.Description;
				DefaultBackColor = context.Color;
			}
			else
			{
				// Without a table entry, the display code, the name and the default colour are
				// derived from the type string and the user's display settings.
				DisplayCode = GetDisplayCode(contextType);
				DisplayName = GetDisplayName(contextType);
				DefaultBackColor = GetDisplayColor(contextType);
			}
		}

		/// <summary>
		/// Returns the structure context type value.
		/// </summary>
		public string ContextType { get; private set; }

		/// <summary>
		/// Returns the structure context type name.
		/// </summary>
		public string DisplayName { get; private set; }

		/// <summary>
		/// Returns the structure context type display code value.
		/// </summary>
		public string DisplayCode { get; private set; }

		/// <summary>
		/// Returns the structure context type additional information text.
		/// </summary>
		public string AdditionalInfo { get; private set; }

		/// <summary>
		/// The default back colour to use for the structure context information.
		/// </summary>
		public System.Drawing.Color DefaultBackColor { get; private set; }

		/// <summary>
		/// Get or set the user defined structure context information visual display colour.
		/// </summary>
		public System.Drawing.Color BackColor
		{
			get
			{
				// A colour the user has chosen wins. Color.Empty means no user colour is set, so
				// the default applies.
				System.Drawing.Color color = GetDisplayColor(ContextType);
				if (color == System.Drawing.Color.Empty)
					color = DefaultBackColor;
				return color;
			}
			set
			{
				// The value is stored in the display settings and not in this object, so the
				// getter reads it back through GetDisplayColor.
				_displaySettings.StandardEditControlDisplaySettings.SetStructureInfoColor(ContextType, value);
				ColorChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public event EventHandler ColorChanged;

		private static string GetDisplayName(string contextType)
		{
			if (contextType == null)
				return string.Empty;

			string resourceName = "StructureContextInfo_DisplayName_" + GetSafeResourceName(contextType);
			string result = StringResources.ResourceManager.GetString(resourceName);
			// Formatting with string.Empty fills any {0} placeholder with nothing. A missing
			// resource gives an empty name, not null.
			return string.IsNullOrEmpty(result) ? string.Empty : string.Format(result, string.Empty);
		}

		private static string GetDisplayCode(string contextType)
		{
			if (string.IsNullOrEmpty(contextType))
				return string.Empty;

			string resourceName = "StructureContextInfo_DisplayCode_" + GetSafeResourceName(contextType);
			string result = StringResources.ResourceManager.GetString(resourceName);
			// Without a resource, the first letter after an "x-" prefix becomes the code, or else
			// the first letter of the type. For example, "x-heading" gives "h" and "title" gives
			// "t".
			return string.IsNullOrEmpty(result) ? 
				(contextType.StartsWith("x-") ? contextType[2].ToString() : contextType[0].ToString()) : 
				string.Format(result, string.Empty);
		}

		/// <summary>
		/// Get the additional information associated with the specified context info object.
		/// </summary>
		/// <param name="context">The context info</param>
		/// <returns>String containing the localised metadata or the context description</returns>
		public static string GetAdditionalInformation(Garletor.FileTypeSupport.Framework.NativeApi.IContextInfo context)
		{
			// Only this context type carries the length metadata. Its pairs
			// become, for example, "Key: 10; Other: Value", with no separator before the first
			// pair.
			if (context.ContextType == "x-tm-length-info")
			{
				var sb = new System.Text.StringBuilder();
				bool addSeparator = false;

				foreach (var kvp in context.MetaData)
				{
					if (addSeparator)
						sb.Append("; ");

					sb.Append(StringResources.ResourceManager.GetString($"StructureContextInfo_MetaKey_{kvp.Key}"));
					sb.Append(": ");
					sb.Append(GetLocalisedMetaValue(kvp.Value));
					addSeparator = true;
				}

				return sb.ToString();
			}

			return context.Description;
		}

		private static string GetLocalisedMetaValue(string metaValue)
		{
			// Numbers need no translation and are shown as they are. Any other value is looked up
			// as a localized resource.
			if (int.TryParse(metaValue, out _))
				return metaValue;

			return StringResources.ResourceManager.GetString($"StructureContextInfo_MetaValue_{metaValue}");
		}

		private System.Drawing.Color GetDisplayColor(string contextType)
		{
			// A null type yields Color.Empty, which BackColor treats as "use the default".
			return contextType == null ? System.Drawing.Color.Empty : _displaySettings.StandardEditControlDisplaySettings.GetStructureInfoColor(contextType);
		}

        private static string GetSafeResourceName(string contextType)
        {
            // Resource names use underscores, so "x-tm-length-info" becomes "x_tm_length_info".
            return contextType.Replace('-', '_');
        }
	}
}
