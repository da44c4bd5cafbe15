namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Controls a preview shown in the program.
    /// </summary>
    public interface IAbstractPreviewController : IAbstractPreviewControl
    {
    }
}
