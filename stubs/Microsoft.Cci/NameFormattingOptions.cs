// Stand-in for Microsoft.Cci.NameFormattingOptions: how TypeHelper.GetTypeName writes a name.
using System;

namespace Microsoft.Cci
{
    [Flags]
    public enum NameFormattingOptions
    {
        None = 0,

        /// <summary>
        /// Nested types are separated by '+', as reflection writes them.
        /// </summary>
        UseReflectionStyleForNestedTypeNames = 1
    }
}
