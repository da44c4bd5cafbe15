/*
 * Reports whether the setting with the given id holds its default value.
 */
using System.Xml.Serialization;

namespace Garletor.Core.Package.Settings
{
	public interface IDefaultValueAware
	{
		bool IsDefaultValue(string settingId);
	}
}
