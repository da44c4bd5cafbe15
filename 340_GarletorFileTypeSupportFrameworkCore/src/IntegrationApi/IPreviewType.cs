namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// A kind of preview: which generator makes the file it shows.
    /// </summary>
    public interface IPreviewType
    {
        GeneratorId TargetGeneratorId { get; set; }
    }
}
