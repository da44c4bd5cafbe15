using System;
using System.Windows.Forms;
using Garletor.Core.PluginFramework;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Specifies a keyboard shortcut for an action. The action class that this
	/// shortcut describes must implement <see cref="IAction"/> and contain a
	/// <see cref="DynamicActionAttribute"/>.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class ShortcutAttribute : AuxiliaryExtensionAttribute
    {
	    #region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ShortcutAttribute"/> class.
		/// </summary>
		public ShortcutAttribute()
        {
        }

		/// <summary>
		/// Creates an instance of the <see cref="ShortcutAttribute"/> class using
		/// the specified shortcut and user profile id.
		/// </summary>
		/// <param name="shortcut">shortcut</param>
		/// <param name="userProfileId">userProfileId</param>
		public ShortcutAttribute(Keys shortcut, string userProfileId)
        {
            // The shortcut applies only to the named user profile.
            Shortcut = shortcut;
            UserProfileId = userProfileId;
        }

		/// <summary>
		/// Creates an instance of the <see cref="ShortcutAttribute"/> class using the
		/// specified keyboard shortcut.
		/// </summary>
		/// <param name="shortcut">shortcut</param>
		public ShortcutAttribute(Keys shortcut)
        {
            // No profile id is set here, so UserProfileId stays null.
            Shortcut = shortcut;
        }
        #endregion

	    #region Public Properties

		/// <summary>
		/// Gets/sets the shortcut that this attribut describes.
		/// </summary>
		public Keys Shortcut { get; set; }

		/// <summary>
		/// Gets/sets the user profile id for which this keyboard shortcut should apply.
		/// </summary>
		public string UserProfileId { get; set; }

		/// <summary>
		/// Gets/sets whether this shortcut is the dominant shortcut.
		/// </summary>
		public bool Primary { get; set; }
        #endregion
    }
}
