namespace Garletor.MultiTerm.COM
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// A COM object that wraps a core object of the terminology program and hands it on to managed callers.
    /// </summary>
    [ComVisible(false)]
    public interface ICOMWrapper<T>
    {
        T CoreObject { get; set; }
    }
}
