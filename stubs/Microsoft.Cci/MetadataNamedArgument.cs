// Stand-in for Microsoft.Cci.MetadataNamedArgument: a property or field set by name, read through Mono.Cecil.
using Mono.Cecil;

namespace Microsoft.Cci
{
    internal sealed class MetadataNamedArgument : IMetadataNamedArgument
    {
        public MetadataNamedArgument(MetadataReaderHost host, CustomAttributeNamedArgument argument, bool isField)
        {
            ArgumentName = new Name(argument.Name);
            ArgumentValue = MetadataExpressions.Create(host, argument.Argument);
            Type = ArgumentValue.Type;
            IsField = isField;
        }

        public IName ArgumentName { get; private set; }

        public IMetadataExpression ArgumentValue { get; private set; }

        public bool IsField { get; private set; }

        public ITypeReference Type { get; private set; }
    }
}
