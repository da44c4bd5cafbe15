namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Properties of a structure tag (native markup between paragraphs).
    /// </summary>
    public interface IStructureTagProperties : IAbstractTagProperties
    {
    }
}
