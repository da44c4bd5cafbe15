using System;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// An outside preview application tells that its preview was closed.
    /// </summary>
    public class PreviewClosedEventArgs : EventArgs
    {
        public PreviewClosedEventArgs(IAbstractPreviewApplication previewApplication)
        {
            PreviewApplication = previewApplication;
        }

        public IAbstractPreviewApplication PreviewApplication { get; }
    }
}
