/*
 * Shows a cell's IUser value as its display name. Any other value is passed on as null.
 */
using Garletor.Platform.UI.DataListControl;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common
{
	public class UserDataFormatter : ICellDataFormatter
	{
		public string FormatData(object data)
		{
			var user = data as IUser;

			return UserHelper.GetDisplayName(user);
		}
	}
}
