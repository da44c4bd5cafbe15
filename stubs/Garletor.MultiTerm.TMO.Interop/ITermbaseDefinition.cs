// Stand-in for the terminology engine's COM interop interface ITermbaseDefinition; only the members that callers read.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface ITermbaseDefinition
    {
        /// <summary>The language indexes of the termbase.</summary>
        Indexes Indexes { get; }

        /// <summary>The definition as XML (an Output/Object document with its languages and fields).</summary>
        string _Definition { get; }
    }
}
