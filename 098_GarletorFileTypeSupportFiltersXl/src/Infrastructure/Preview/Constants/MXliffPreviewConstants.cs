/*
 * Holds the preview skeleton element name both with its m: prefix and as a bare local name. It
 * also holds the dotted, manifest-style resource names for the unsupported-preview page, the
 * script and the stylesheet.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.Constants
{
    static class MXliffPreviewConstants
    {
        public const string PreviewSkeletonNodeNameWithPrefix = "m:in-ctx-preview-skel";
        public const string PreviewSkeletonNodeName = "in-ctx-preview-skel";
        public const string NotSupported = "Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.Resources.notSupported.html";
        public const string ScriptPath = "Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.Resources.script.js";
        public const string CssPath = "Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.Resources.styles.css";
    }
}
