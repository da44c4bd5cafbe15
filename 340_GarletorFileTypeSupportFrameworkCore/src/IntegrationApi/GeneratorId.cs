using System;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// The id of a generator of a file type.
    /// </summary>
    [Serializable]
    public class GeneratorId : StringId
    {
        /// <summary>
        /// The file type's default generator.
        /// </summary>
        public static readonly GeneratorId Default = new GeneratorId("Default");

        public GeneratorId()
        {
        }

        public GeneratorId(string id) : base(id)
        {
        }
    }
}
