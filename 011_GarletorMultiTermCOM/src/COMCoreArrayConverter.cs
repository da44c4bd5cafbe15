namespace Garletor.MultiTerm.COM
{
    using System.Linq;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Turns arrays of COM wrappers into arrays of the core objects they wrap, and core objects into new wrappers.
    /// The interface forms take the COM interface, the COM class, the core interface and the core class, in that
    /// order; an element that is not of the expected class fails the cast.
    /// </summary>
    [ComVisible(false)]
    public static class COMCoreArrayConverter
    {
        public static TCore[] GetCoreArray<TCom, TCore>(TCom[] comArray)
            where TCom : ICOMWrapper<TCore>
        {
            return comArray.Select(com => com.CoreObject).ToArray();
        }

        public static TCom[] GetCOMArray<TCom, TCore>(TCore[] coreArray)
            where TCom : ICOMWrapper<TCore>, new()
        {
            return coreArray.Select(core => new TCom { CoreObject = core }).ToArray();
        }

        public static TCoreInterface[] GetCoreArrayForInterfaces<TComInterface, TCom, TCoreInterface, TCore>(TComInterface[] comArray)
            where TCom : TComInterface, ICOMWrapper<TCore>
            where TCore : TCoreInterface
        {
            return comArray.Select(com => (TCoreInterface)((TCom)com).CoreObject).ToArray();
        }

        public static TComInterface[] GetCOMArrayForInterfaces<TComInterface, TCom, TCoreInterface, TCore>(TCoreInterface[] coreArray)
            where TCom : TComInterface, ICOMWrapper<TCore>, new()
            where TCore : TCoreInterface
        {
            return coreArray.Select(core => (TComInterface)new TCom { CoreObject = (TCore)core }).ToArray();
        }
    }
}
