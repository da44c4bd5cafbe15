using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// The generators a file type has besides its default one (e.g. for previews), by id.
    /// </summary>
    public interface IAdditionalGeneratorsInfo
    {
        IEnumerable<GeneratorId> AdditionalGeneratorIds { get; }

        void AddGenerator(GeneratorId id, string name);
    }
}
