// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: Application, the engine's
// application object: its local repository of termbases and its multi-termbase search. As a COM coclass interface,
// "new Application()" makes an ApplicationClass.
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.TMO.Interop
{
    [ComImport]
    [Guid("B8ECB73F-E125-4E2C-9E4E-4749BECEDFE7")]
    [CoClass(typeof(ApplicationClass))]
    public interface Application
    {
        TermbaseRepository LocalRepository { get; }

        MultiSearch MultiSearch { get; }
    }
}
