using System.IO;

using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Ttx.Tweakers
{
    public class PostTweaker : AbstractFilePostTweaker
    {
        protected override void Tweak(INativeOutputFileProperties outputFileProperties)
        {
            // File.Copy without overwrite throws if a previous temp file was left at this path.
            var tempFilePath = outputFileProperties.OutputFilePath + "_tmp.ttx";

            try
            {
                // add tweaks here, make sure that if changing paths around, 
                // to copy file over to the actual output file path that is in the 
                // output file properties object since that is what we're expected to tweak... 
                // so if you want to tweak off a temp file, then copy it over to the actual output filepath after tweaking
                File.Copy(outputFileProperties.OutputFilePath, tempFilePath);
                // The original is removed so the helper can write the converted content to the
                // same path, which the framework expects to hold the tweaked result.
                File.Delete(outputFileProperties.OutputFilePath);
                TweakerHelper.ConvertPlaceholdersToHexadecimalInvalidChars(tempFilePath, outputFileProperties.OutputFilePath);
            }
            finally
            {
                // remove temp file again.
                if (File.Exists(tempFilePath))
                    File.Delete(tempFilePath);
            }
            // Runs only if the conversion did not throw; the finally block removes the temp copy
            // either way.
            base.Tweak(outputFileProperties);
        }
    }
}
