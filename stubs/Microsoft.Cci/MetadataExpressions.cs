// Stand-in for the CCI metadata expression objects: the values of custom attribute arguments read through Mono.Cecil.
using Mono.Cecil;

namespace Microsoft.Cci
{
    internal static class MetadataExpressions
    {
        /// <summary>
        /// A typeof value becomes an IMetadataTypeOf, an array an expression of its own kind, any
        /// other value (an enum as its underlying number) an IMetadataConstant.
        /// </summary>
        public static IMetadataExpression Create(MetadataReaderHost host, CustomAttributeArgument argument)
        {
            object value = argument.Value;
            if (value is CustomAttributeArgument)
            {
                value = ((CustomAttributeArgument)value).Value;
            }

            var type = value as TypeReference;
            if (type != null)
            {
                return new MetadataTypeOf(host.Wrap(argument.Type), host.Wrap(type));
            }
            if (value is CustomAttributeArgument[])
            {
                return new MetadataCreateArray(host.Wrap(argument.Type));
            }
            return new MetadataConstant(host.Wrap(argument.Type), value);
        }
    }
}
