/*
 * Declares the static Folding Filter extension point. Besides id, name and description, each
 * filter carries header and visible-segments-only flags and optional InsertBefore and InsertAfter
 * strings.
 */
using System;
using Garletor.Core.PluginFramework;

namespace Garletor.TranslationStudio.Api.Implementation.Editor
{
    [ExtensionPointInfo("Folding Filter", ExtensionPointBehavior.Static)]
    public class FoldingFilterAttribute : ExtensionAttribute
    {
        public FoldingFilterAttribute() : base()
        {
        }

        public FoldingFilterAttribute(string id, string name, string description) : base(id, name, description)
        {
        }

        public bool VisibleSegmentsOnly { get; set; }

        public bool IsHeader { get; set; }

        public String InsertBefore { get; set; }

        public String InsertAfter { get; set; }
    }
}
