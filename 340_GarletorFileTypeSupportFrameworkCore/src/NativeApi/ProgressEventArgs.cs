using System;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Progress of a parser, in percent.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(byte progressValue)
        {
            ProgressValue = progressValue;
        }

        public byte ProgressValue { get; }
    }
}
