using System.Collections.Generic;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions
{
    /// <summary>
    /// What a dynamic action metadata provider says of one dynamic action: its attribute and its
    /// shortcuts, by default and for well-known user profiles.
    /// </summary>
    public class DynamicActionMetaData : IDynamicActionMetaData
    {
        private readonly Dictionary<string, Keys[]> _profileShortcuts = new Dictionary<string, Keys[]>();
        private Keys[] _defaultShortcuts = new Keys[0];

        public DynamicActionMetaData(DynamicActionAttribute attribute)
        {
            DynamicActionAttribute = attribute;
        }

        public DynamicActionAttribute DynamicActionAttribute { get; }

        public void SetDefaultShortcuts(params Keys[] shortcuts)
        {
            _defaultShortcuts = shortcuts ?? new Keys[0];
        }

        /// <summary>
        /// Sets the shortcuts the action has under the well-known user profile with this id.
        /// </summary>
        public void SetShortcuts(string wellKnownProfileId, params Keys[] shortcuts)
        {
            _profileShortcuts[wellKnownProfileId] = shortcuts ?? new Keys[0];
        }

        /// <summary>
        /// The shortcuts for the profile; empty when none are set for it.
        /// </summary>
        public Keys[] GetShortcuts(IUserProfile userProfileReference)
        {
            Keys[] shortcuts;
            if (userProfileReference != null && userProfileReference.WellKnownId != null
                && _profileShortcuts.TryGetValue(userProfileReference.WellKnownId, out shortcuts))
            {
                return shortcuts;
            }

            return new Keys[0];
        }

        public Keys[] GetDefaultShortcuts()
        {
            return _defaultShortcuts;
        }
    }
}
