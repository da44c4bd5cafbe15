/*
 * Builds an IUserProfile from a file path, a parent settings bundle and a file abstraction;
 * isCustom defaults to true.
 */
using Microsoft.Extensions.Logging;
using Garletor.Core.Settings;
using Garletor.Platform.Interfaces.SystemIO;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
	public interface IUserProfileFactory
	{
		IUserProfile CreateUserProfile(string filePath, ISettingsBundle parentSettings, IFile file, bool isCustom = true);
	}
}
