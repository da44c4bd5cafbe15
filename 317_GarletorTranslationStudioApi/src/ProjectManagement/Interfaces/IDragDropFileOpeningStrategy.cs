/*
 * Opens files dropped by drag and drop.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Interfaces
{
	public interface IDragDropFileOpeningStrategy
    {
        /// <summary>
        /// The project comes back through an out parameter. A normal return has to assign it.
        /// </summary>
        void Open(string[] files, out IProject project);
    }
}
