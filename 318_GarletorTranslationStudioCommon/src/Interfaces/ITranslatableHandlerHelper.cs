using System.Threading.Tasks;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Interfaces
{
	/// <summary>
	/// This interface defines methods used to get user input about various question which might occur while <see cref="IManualTask"/> is being accepted.
	/// </summary>
	public interface ITranslatableHandlerHelper
	{
		/// <summary>
		/// This method asks a user whether he/she wants to revert <see cref="IManualTask"/> and get a project local copy to the initial state.
		/// </summary>
		Task<bool> GetAllowTaskRevert();
	}
}
