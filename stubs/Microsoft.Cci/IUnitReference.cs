// Stand-in for Microsoft.Cci.IUnitReference: a reference to a unit, resolved through the host.
namespace Microsoft.Cci
{
    public interface IUnitReference
    {
        UnitIdentity UnitIdentity { get; }

        /// <summary>
        /// The unit referred to, or Dummy.Assembly when the host cannot load it.
        /// </summary>
        IUnit ResolvedUnit { get; }
    }
}
