/*
 * Declares VisioTagBuilder, which has only an empty parameterless constructor.
 */
namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser
{
    internal class VisioTagBuilder
    {
        public VisioTagBuilder()
        {
        }
    }
}
