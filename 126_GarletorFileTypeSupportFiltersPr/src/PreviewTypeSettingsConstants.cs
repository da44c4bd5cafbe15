/*
 * Holds the string suffix used to name preview type settings groups.
 */
using Garletor.Core.Settings.Implementation.Json;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon
{
	public static class PreviewTypeSettingsConstants
    {
        public const string SettingsGroupSuffix = "_PreviewTypes";
    }
}
