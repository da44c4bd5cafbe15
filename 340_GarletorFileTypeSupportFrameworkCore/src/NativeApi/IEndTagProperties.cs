namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Properties of the end tag of a tag pair.
    /// </summary>
    public interface IEndTagProperties : IAbstractTagProperties
    {
    }
}
