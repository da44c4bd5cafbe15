using System.Collections.Generic;
using HtmlAgilityPack;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word.Html.Helpers
{
    /// <summary>
    /// Comparer used for comparing HTML attributes.
    /// Considers name and value.
    /// </summary>
    internal class HtmlAttributeComparer : IEqualityComparer<HtmlAttribute>
    {
        #region IEqualityComparer Members

        /// <summary>
        /// Checks whether two instances of HtmlAttribute are equal.
        /// They are considered the same if they have the same name and the same value
        /// </summary>
        public bool Equals(HtmlAttribute x, HtmlAttribute y)
        {
            //Check whether the attributes' properties are equal.
            return (x?.Name == y?.Name && x?.Value == y?.Value);
        }

        /// <summary>
        /// Method that gets the hash code of an object.
        /// </summary>
        public int GetHashCode(HtmlAttribute obj)
        {
            // Combines the name hash and value hash with XOR, using 0 for a missing part, so
            // attributes equal by name and value always hash alike. The comparison is
            // case-sensitive, and two nulls are equal with hash 0.
            return (obj?.Name?.GetHashCode() ?? 0) ^ (obj?.Value?.GetHashCode() ?? 0);
        }

        #endregion
    }
}
