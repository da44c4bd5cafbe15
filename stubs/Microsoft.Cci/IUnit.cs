// Stand-in for Microsoft.Cci.IUnit: a unit of metadata (here always an assembly).
namespace Microsoft.Cci
{
    public interface IUnit
    {
        IName Name { get; }
    }
}
