namespace Garletor.FileTypeSupport.Bilingual.Tmfc
{
    /// <summary>
    /// The managed half of the engine's reader that walks the engine's own tree into bilingual content; the
    /// engine's slots hold it by handle (Module1.GetTmfcReaderFromHandle). The managed engine keeps the document
    /// in the node tree itself and reads no engine tree, so nothing makes one.
    /// </summary>
    internal class TmfcReader
    {
    }
}
