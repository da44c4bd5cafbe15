/*
 * Settings group holding two integer settings for comments, a filter and an origin, each read
 * through its fixed key.
 */
using Garletor.Core.Settings;

namespace Garletor.TranslationStudio.Editor.Comments
{
    internal class CommentsSettings : SettingsGroup
    {
        private const string CommentsFilterKey = "CommentsFilter";
        private const string CommentsOriginKey = "CommentsOrigin";

        public Setting<int> CommentsFiler => GetSetting<int>(CommentsFilterKey);

        public Setting<int> CommentsOrigin => GetSetting<int>(CommentsOriginKey);
        
        /// <summary>
        /// The filter key defaults to CommentFilter.All and the origin key defaults to 0. Any other
        /// id has no default and gives null.
        /// </summary>
        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case CommentsFilterKey:
                    return CommentFilter.All;
                case CommentsOriginKey:
                    return 0;
            }
            return null;
        }
    }
}
