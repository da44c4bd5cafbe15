using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Adapter.Framework1
{
    /// <summary>
    /// The adapter's parser as its native glue reaches it: the glue's sub-task progress reporter hands it the
    /// overall progress, which it raises to its listeners. The first framework's native parsing engine, which
    /// would drive it, is not in the source.
    /// </summary>
    public class Parser
    {
        public event EventHandler<ProgressEventArgs> Progress;

        public void OnProgress(byte percent)
        {
            EventHandler<ProgressEventArgs> handler = Progress;
            if (handler != null)
            {
                handler(this, new ProgressEventArgs(percent));
            }
        }
    }
}
