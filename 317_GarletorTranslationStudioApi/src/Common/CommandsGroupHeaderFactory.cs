using System;
using System.Collections.Generic;
using System.Windows;
using Garletor.Desktop.Platform.Controls.Controls;

namespace Garletor.TranslationStudio.Api.Common
{
    /// <summary>
    /// Factory class used for creation of manager command groups.
    /// </summary>
    public class CommandsGroupHeaderFactory : ICommandsGroupHeaderFactory
    {
        /// <summary>
        /// Keyed by group id, so each id produces one group object that is shared by every caller.
        /// </summary>
        private readonly Dictionary<string, ManagerFilesCommandGroup> _groupsCache;

        /// <summary>
        /// Loaded lazily on first icon lookup, so a factory that only creates untitled groups never
        /// loads the dictionary.
        /// </summary>
        private ResourceDictionary _wonderlandIconsRD;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandsGroupHeaderFactory"/> class.
        /// </summary>
        public CommandsGroupHeaderFactory()
        {
            _groupsCache = new Dictionary<string, ManagerFilesCommandGroup>();
        }

        /// <summary>
        /// This method provides new instance of <see cref="ManagerFilesCommandGroup"/> or cached object if already defined.
        /// </summary>
        /// <param name="groupId">The unique ID of the group</param>
        /// <param name="insertAfter">Specifies the id of the command group after which to insert this group</param>
        /// <param name="insertBefore">Specifies the id of the command group before which to insert this group</param>
        /// <param name="groupTitle">Manager command group title</param>
        /// <returns></returns>
        public ManagerFilesCommandGroup GetManagerFilesCommandGroup(string groupId, string insertAfter,
            string insertBefore = null, string groupTitle = null)
        {
            // A cache hit returns the first instance created for that id; any different title or
            // insert positions passed later are ignored.
            if (_groupsCache.TryGetValue(groupId, out var cachedGroup))
            {
                return cachedGroup;
            }
            // An icon is looked up only for titled groups, because only those have a header to
            // show it. A titled group whose id has no resource gets a null icon, and a resource of
            // another type makes the cast throw.
            var group = new ManagerFilesCommandGroup(groupId, groupTitle, insertAfter, insertBefore)
            {
                Icon = groupTitle != null ? (System.Windows.Media.DrawingImage)WonderlandIconsRD[groupId] : null
            };
            // Reached only on a miss, so Add cannot see a duplicate key. A null id has already
            // thrown at TryGetValue.
            _groupsCache.Add(groupId, group);
            return group;
        }

        private ResourceDictionary WonderlandIconsRD
        {
            get
            {
                if (_wonderlandIconsRD == null)
                {
                    // The pack URI resolves against the loaded styles assembly. Access is not
                    // synchronised, so this is meant for use from one thread.
                    _wonderlandIconsRD = new ResourceDictionary
                    {
                        Source = new Uri(
                            "pack://application:,,,/Garletor.Desktop.Platform.Styles;component/ImageResources/ManagerIconsDictionary.xaml",
                            UriKind.RelativeOrAbsolute)
                    };
                }
                return _wonderlandIconsRD;
            }
        }
    }
}
