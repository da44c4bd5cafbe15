using System.Collections;
using Garletor.LanguageCloud.Contracts.Account.To;

namespace Garletor.LanguageCloud.Contracts.Identity
{
	/// <summary>
	/// Remote group service
	/// </summary>
	public interface IRemoteGroupService
	{
		/// <summary>
		/// Retrieves the groups that manages an account/application
		/// </summary>
		/// <param name="type">The group type</param>
		/// <returns>Groups that manages an account</returns>
		ViewGroupResponse QueryGroups(string type);

		/// <summary>
		/// Gets groups objects by Ids
		/// </summary>
		/// <param name="groupIds">Groups ids</param>
		/// <returns>Groups</returns>
		ViewGroupResponse GetGroups(IList groupIds);
	}
}
