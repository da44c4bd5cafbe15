using System;
using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Server
{
    /// <summary>
    /// What a language file of a published project knows of its state on the server.
    /// </summary>
    public class LanguageFileServerStateSettings : SettingsGroup
    {
        /// <summary>
        /// The user the file is checked out to; empty when it is not checked out.
        /// </summary>
        public Setting<string> CheckedOutTo
        {
            get { return GetSetting<string>("CheckedOutTo"); }
        }

        /// <summary>
        /// When the file was checked out.
        /// </summary>
        public Setting<DateTime> CheckedOutAt
        {
            get { return GetSetting<DateTime>("CheckedOutAt"); }
        }

        /// <summary>
        /// The server told that the file is canceled in its project: it can't be checked out or assigned any more.
        /// </summary>
        public Setting<bool> IsCanceled
        {
            get { return GetSetting<bool>("IsCanceled"); }
        }
    }
}
