using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi
{
    /// <summary>
    /// Base for pre-tweakers: calls <see cref="Tweak"/> with the conversion properties before the file is parsed.
    /// </summary>
    public abstract class AbstractFilePreTweaker : IFilePreTweaker
    {
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// The reporter for messages about the file, while a tweak runs.
        /// </summary>
        protected INativeTextLocationMessageReporter MessageReporter { get; private set; }

        public void TweakFilePreParsing(IPersistentFileConversionProperties properties, INativeTextLocationMessageReporter messageReporter)
        {
            if (!Enabled)
            {
                return;
            }
            if (properties == null)
            {
                throw new ArgumentNullException(nameof(properties));
            }
            MessageReporter = messageReporter;
            Tweak(properties);
        }

        /// <summary>
        /// Changes the input file; the parser reads <see cref="IPersistentFileConversionProperties.InputFilePath"/>.
        /// </summary>
        protected abstract void Tweak(IPersistentFileConversionProperties properties);
    }
}
