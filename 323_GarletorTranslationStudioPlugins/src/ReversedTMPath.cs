/*
 * Builds the path of a reversed translation memory next to a given TM file by swapping the file
 * extension.
 */
using System;
using System.IO;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
    class ReversedTMPath
    {
        private const string _tmExtension = ".sdltm";
        private const string _reversedTmExtension = ".anytmreverse.sdltm";

        private readonly string _tmPath;

        public ReversedTMPath(string tmPath)
        {
            _tmPath = tmPath;
        }

        public override string ToString()
        {
            // For "C:\tm\a.sdltm" the extension ".sdltm" does not match the reversed extension, so
            // the result is "C:\tm\a.anytmreverse.sdltm".
            return Path.ChangeExtension(_tmPath, ReverseExtension());
        }

        private string ReverseExtension()
        {
            var extension = Path.GetExtension(_tmPath);
            // The comparison ignores case; a null extension also yields the reversed extension.
            return extension != null && extension.Equals(_reversedTmExtension, StringComparison.InvariantCultureIgnoreCase) ? _tmExtension : _reversedTmExtension;
        }
    }
}
