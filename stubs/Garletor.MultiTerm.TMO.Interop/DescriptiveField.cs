// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: DescriptiveField, a field
// the termbase definition declares; only the members callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface DescriptiveField
    {
        /// <summary>The field's name as entries carry it.</summary>
        string Label { get; }

        MtFieldType Type { get; }
    }
}
