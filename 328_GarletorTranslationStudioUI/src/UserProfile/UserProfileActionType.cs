namespace Garletor.TranslationStudio.UI.UserProfile
{
    /// <summary>
    /// The user profile settings actions
    /// </summary>
    public enum UserProfileActionType
    {
        /// <summary>
        /// Export to a file the current user profile
        /// </summary>
        Export,

        /// <summary>
        /// Change actions (Create new/ Create from current/ Activate)
        /// </summary>
        Change,

        /// <summary>
        /// Reset to default
        /// </summary>
        Reset
    }
}
