// Stand-in helper for the terminology engine's render engine (a renderer over a native engine that isn't here): the
// error a rendering gives, as COM gives it on a machine where the engine is not installed.
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.Core.RenderEngine
{
    internal static class EngineNotInstalled
    {
        internal static COMException Error()
        {
            return new COMException("The terminology engine's renderer is not available: class not registered.",
                unchecked((int)0x80040154));
        }
    }
}
