using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Holds file tweakers, run in the order added.
    /// </summary>
    public interface IFileTweakerContainer
    {
        void AddFileTweaker(IFileTweaker tweaker);

        void InsertFileTweaker(int index, IFileTweaker tweaker);

        void RemoveFileTweaker(IFileTweaker tweaker);

        System.Collections.Generic.IList<IFileTweaker> FileTweakers { get; }
    }
}
