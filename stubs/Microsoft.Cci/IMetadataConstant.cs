// Stand-in for Microsoft.Cci.IMetadataConstant: a constant value; an enum value is its underlying number.
namespace Microsoft.Cci
{
    public interface IMetadataConstant : IMetadataExpression
    {
        object Value { get; }
    }
}
