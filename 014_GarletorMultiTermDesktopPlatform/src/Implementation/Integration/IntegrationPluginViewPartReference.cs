/*
 * Exposes the descriptor's ZIndex on a view part reference. The setter writes to that descriptor
 * object itself, so anything holding the same descriptor sees the new value.
 */
using System;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Integration
{
    internal class IntegrationPluginViewPartReference : PluginViewPartReference
    {
        private readonly IntegrationViewPartDescriptor _descriptor;
        
        public IntegrationPluginViewPartReference(IView view, IntegrationViewPartDescriptor descriptor) : base(view, descriptor)
        {
            _descriptor = descriptor;
        }

        public UInt32 ZIndex
        {
            get { return _descriptor.ZIndex; }
            set { _descriptor.ZIndex = value; }
        }
    }
}
