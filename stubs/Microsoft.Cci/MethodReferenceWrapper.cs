// Stand-in for the CCI method reference objects: an attribute constructor read through Mono.Cecil.
using Mono.Cecil;

namespace Microsoft.Cci
{
    internal sealed class MethodReferenceWrapper : IMethodReference
    {
        private readonly MethodReference _method;

        public MethodReferenceWrapper(MethodReference method)
        {
            _method = method;
        }

        public ushort ParameterCount
        {
            get { return (ushort)_method.Parameters.Count; }
        }
    }
}
