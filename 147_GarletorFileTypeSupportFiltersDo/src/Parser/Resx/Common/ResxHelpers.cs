/*
 * Static helpers for resx resources. They build a segment id key from a resource and control name,
 * take a short name from a resource file name, decide whether a reader holds WinForms designer
 * data, and test whether a property carries translatable text.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.ResxResourceReader;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Resx.Common
{
    internal static class ResxHelpers
    {
        /// <summary>
        /// Drops the last dot-separated part and appends the control name: "Forms.Main.resources"
        /// with "okButton" gives "Forms.Main.okButton.Text". A name with no dot makes LastIndexOf
        /// return -1, and Substring then throws.
        /// </summary>
        public static string SidKeyProvider(string resourceName, string controlName)
        {
            var shortName = resourceName.Substring(0, resourceName.LastIndexOf('.'));
            return shortName + "." + controlName + ".Text";
        }

        /// <summary>
        /// Returns the second-to-last dot-separated part: "Forms.Main.resources" gives "Main". A
        /// name without a dot comes back unchanged.
        /// </summary>
        public static string GetResourceShortNameFromFileName(string resourceName)
        {
            var splittedResourceName = resourceName.Split('.');
            if (splittedResourceName.Length < 2)
            {
                return resourceName;
            }

            return splittedResourceName.ElementAt(splittedResourceName.Length - 2);
        }

        public static ResourceTypes GetResxType(NetLibrariesResxResourceReader resourceReader)
        {
            if (IsWinFormResx(resourceReader))
                return ResourceTypes.WinFormResx;

            return ResourceTypes.GenericResx;
        }

        /// <summary>
        /// Walks the reader until some key equals "&gt;&gt;$this.Type" exactly. That form-level
        /// type entry is what marks a resx as WinForms here. Without it, the whole reader is
        /// scanned and the result is false.
        /// </summary>
        public static bool IsWinFormResx(NetLibrariesResxResourceReader resourceReader)
        {
            var resources = resourceReader.GetEnumerator();
            while (resources.MoveNext())
            {
                var key = resources.Current.Key;
                if (key != null && key.Equals(">>$this.Type", StringComparison.Ordinal))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Matches "Text" exactly and any property that begins with "Items", such as "Items" or
        /// "Items1".
        /// </summary>
        public static bool IsWinFormText(this string property)
        {
            return property.Equals("Text", StringComparison.Ordinal) || property.StartsWith("Items", StringComparison.Ordinal);
        }
    }
}
