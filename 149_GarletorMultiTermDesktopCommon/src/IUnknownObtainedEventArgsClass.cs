using System;

namespace Garletor.MultiTerm.Desktop.Common
{
    /// <summary>
    /// Hands on the COM object (its IUnknown) that a control obtained.
    /// </summary>
    public class IUnknownObtainedEventArgs : EventArgs
    {
        public IUnknownObtainedEventArgs(object iUnknown)
        {
            IUnknown = iUnknown;
        }

        public object IUnknown { get; private set; }
    }
}
