namespace Garletor.BestMatchService.Common.Domain
{
    /// <summary>
    /// A machine translation resource: an engine or a machine translation model.
    /// </summary>
    public interface ITranslationResource
    {
        string Id { get; set; }

        string Name { get; set; }
    }
}
