// Stand-in for Microsoft.Cci.IMetadataNamedArgument: a property or field set by name in a custom attribute.
namespace Microsoft.Cci
{
    public interface IMetadataNamedArgument : IMetadataExpression
    {
        IName ArgumentName { get; }

        IMetadataExpression ArgumentValue { get; }

        bool IsField { get; }
    }
}
