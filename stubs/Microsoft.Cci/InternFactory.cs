// Stand-in for Microsoft.Cci.InternFactory: the CCI host's interning of references. References here compare by name, so it holds nothing.
namespace Microsoft.Cci
{
    public class InternFactory
    {
    }
}
