/*
 * Base for tweakers run on an output file after it is written. TweakFilePostWriting checks that
 * the tweaker is enabled, that the properties are given and, if required, that the encoding is
 * valid. Only then does it call the overridable Tweak, which does nothing by default.
 */
using System;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Base for post-tweakers: checks the output properties and calls <see cref="Tweak"/>.
    /// </summary>
    public abstract class AbstractFilePostTweaker : IFilePostTweaker
    {
        public bool Enabled { get; set; } = true;

        public bool RequireValidEncoding { get; set; } = true;

        public void TweakFilePostWriting(INativeOutputFileProperties outputFileProperties)
        {
            // A disabled tweaker returns before any check, so null properties throw nothing then.
            if (!Enabled)
            {
                return;
            }
            if (outputFileProperties == null)
            {
                throw new ArgumentNullException(nameof(outputFileProperties));
            }
            if (RequireValidEncoding && (outputFileProperties.Encoding == null || !outputFileProperties.Encoding.IsValid))
            {
                throw new FileTypeSupportException("The output file has no valid encoding: " + outputFileProperties.OutputFilePath);
            }
            Tweak(outputFileProperties);
        }

        /// <summary>
        /// Changes the output file.
        /// </summary>
        protected virtual void Tweak(INativeOutputFileProperties outputFileProperties)
        {
        }
    }
}
