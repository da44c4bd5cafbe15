// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: MtBrowseDirection, where a
// browse of an index starts and which way it reads.
namespace Garletor.MultiTerm.TMO.Interop
{
    public enum MtBrowseDirection
    {
        /// <summary>From the first term of the index, downwards.</summary>
        mtBrowseDirectionFirst = 0,

        /// <summary>From the start term upwards (the start term itself included when the index has it).</summary>
        mtBrowseDirectionUp = 1,

        /// <summary>From the start term downwards (the start term itself included when the index has it).</summary>
        mtBrowseDirectionDown = 2,

        /// <summary>From the last term of the index, upwards.</summary>
        mtBrowseDirectionLast = 3
    }
}
