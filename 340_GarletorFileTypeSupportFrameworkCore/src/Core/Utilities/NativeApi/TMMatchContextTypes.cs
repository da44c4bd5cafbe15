using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi
{
    /// <summary>
    /// The standard context types that translation memories match on (their purpose is Match): the
    /// "x-tm-" types that tell what kind of text a paragraph is.
    /// </summary>
    public static class TMMatchContextTypes
    {
        private static readonly HashSet<string> MatchContextTypes = new HashSet<string>(StringComparer.Ordinal)
        {
            "x-tm-heading",
            "x-tm-listitem",
            "x-tm-table-cell",
            "x-tm-table-heading",
            "x-tm-header-footer",
            "x-tm-index-entry",
            "x-tm-tag"
        };

        public static bool IsDefined(string contextType)
        {
            return contextType != null && MatchContextTypes.Contains(contextType);
        }
    }
}
