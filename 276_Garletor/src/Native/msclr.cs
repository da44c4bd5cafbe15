// Opaque native types of the editor engine (C++/CLI): the engine itself is not in the source, so these are
// declared only so that 276's own code, which passes them around by pointer, compiles.
// The marshalling library's context handle.
namespace msclr.interop.details
{
    public struct KaHandle { }
}
