/*
 * Rewrites a finished output file in place by running it through the YAML preview component into a
 * sibling temporary file, then copying that result back over the original.
 */
using System;
using System.IO;
using Garletor.Core.PluginFramework;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi;


namespace Garletor.FileTypeSupport.Filters.Yaml
{
    internal class YamlPreviewHtmlPostTweaker : AbstractFilePostTweaker
    {
        public YamlPreviewHtmlPostTweaker()
        {
            RequireValidEncoding = false;
        }

        protected override void Tweak(INativeOutputFileProperties outputFileProperties)
        {

            YamlFileTypePreviewComponent previewComponent = new YamlFileTypePreviewComponent();

            // The temporary file sits beside the output, so "out.html" becomes "out.html.tmp".
            string tgtPath = outputFileProperties.OutputFilePath + ".tmp";

            // Runs outside the try block, so exceptions from the transform reach the caller.
            previewComponent.Transform(outputFileProperties.OutputFilePath, tgtPath);

            // Errors while copying or deleting are caught and ignored, leaving the original output
            // unchanged and possibly the temporary file on disk.
            try
            {
                File.Copy(tgtPath, outputFileProperties.OutputFilePath, true);
                File.Delete(tgtPath);
            }
            catch (Exception)
            {
            }
        }
    }
}
