// Stand-in for Microsoft.Cci.UnitIdentity: the name that identifies a unit.
namespace Microsoft.Cci
{
    public class UnitIdentity
    {
        public UnitIdentity(IName name)
        {
            Name = name;
        }

        public IName Name { get; private set; }
    }
}
