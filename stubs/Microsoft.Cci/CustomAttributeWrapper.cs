// Stand-in for the CCI custom attribute objects: a custom attribute read through Mono.Cecil.
using System.Collections.Generic;
using System.Linq;
using Mono.Cecil;

namespace Microsoft.Cci
{
    internal sealed class CustomAttributeWrapper : ICustomAttribute
    {
        private readonly MetadataReaderHost _host;
        private readonly CustomAttribute _attribute;

        public CustomAttributeWrapper(MetadataReaderHost host, CustomAttribute attribute)
        {
            _host = host;
            _attribute = attribute;
        }

        public ITypeReference Type
        {
            get { return _host.Wrap(_attribute.AttributeType); }
        }

        public IMethodReference Constructor
        {
            get { return new MethodReferenceWrapper(_attribute.Constructor); }
        }

        public IEnumerable<IMetadataExpression> Arguments
        {
            get { return _attribute.ConstructorArguments.Select(argument => MetadataExpressions.Create(_host, argument)).ToList(); }
        }

        public IEnumerable<IMetadataNamedArgument> NamedArguments
        {
            get
            {
                return _attribute.Fields.Select(argument => new MetadataNamedArgument(_host, argument, true))
                    .Concat(_attribute.Properties.Select(argument => new MetadataNamedArgument(_host, argument, false)))
                    .Cast<IMetadataNamedArgument>()
                    .ToList();
            }
        }
    }
}
