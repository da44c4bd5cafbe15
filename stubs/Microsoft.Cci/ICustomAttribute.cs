// Stand-in for Microsoft.Cci.ICustomAttribute: a custom attribute with its arguments.
using System.Collections.Generic;

namespace Microsoft.Cci
{
    public interface ICustomAttribute
    {
        ITypeReference Type { get; }

        IMethodReference Constructor { get; }

        /// <summary>
        /// The constructor arguments, in order.
        /// </summary>
        IEnumerable<IMetadataExpression> Arguments { get; }

        /// <summary>
        /// The properties and fields set by name, in order.
        /// </summary>
        IEnumerable<IMetadataNamedArgument> NamedArguments { get; }
    }
}
