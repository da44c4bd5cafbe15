using System;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// This interface describes a folding view filter.
    /// </summary>
    public interface IFoldingFilterInfo
    {
        /// <summary>
        /// Gets the unique filter identifier.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets the filter name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets whether or not this filter should display only visible segments.
        /// </summary>
        bool VisibleSegmentsOnly { get; }

        /// <summary>
        /// Gets the type.
        /// </summary>
        Type Type { get; }

        /// <summary>
        /// Gets whether or not this is a header filter.
        /// </summary>
        bool IsHeader { get; }
    }
}
