using System.Collections.Generic;

namespace Garletor.MultiTerm.Desktop.Platform.InternalUI
{
    /// <summary>
    /// The dialog in which the user picks the user profile to work with.
    /// </summary>
    internal interface IUserProfilesDialog : IDialog
    {
        IUserProfile SelectedUserProfile { get; set; }

        ICollection<IUserProfile> UserProfiles { get; }
    }
}
