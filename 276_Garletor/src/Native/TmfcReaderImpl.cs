// Opaque native type of the editor engine (C++/CLI): the engine itself is not in the source, so it is declared
// only so that 276's own code, which passes it around by pointer, compiles.
// The native half of the reader that walks the engine's tree.
namespace Garletor.FileTypeSupport.Bilingual.Tmfc
{
    public struct TmfcReaderImpl { }
}
