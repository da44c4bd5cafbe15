namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// A preview shown in an application outside the program.
    /// </summary>
    public interface IApplicationPreviewType : IPreviewType
    {
        PreviewApplicationId SingleFilePreviewApplicationId { get; set; }

        PreviewApplicationId SourceAndTargetPreviewApplicationId { get; set; }
    }
}
