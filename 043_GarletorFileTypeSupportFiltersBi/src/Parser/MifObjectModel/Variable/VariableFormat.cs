/*
 * A named variable format with its definition text, its start location in the markup and an IsUsed
 * flag.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Variable
{
    internal class VariableFormat : IMessage
    {
        public string Name { get; set; }
        public string Definition { get; set; }
        public bool IsUsed { get; set; }
        public EntityLocation StartLocation { get; set; }
    }
}
