using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model
{
    /// <summary>
    /// One cloud folder in the location tree, with the user's permissions on it and its child
    /// folders.
    /// </summary>
    [DebuggerDisplay("Location: {Name}, {Id}")]
    public class Location
    {
        public string Name { get; set; }

        public string Id { get; set; }

        public List<string> Permissions { get; set; } = new List<string>();

        public bool IsExpanded { get; set; }

        public ObservableCollection<Location> Children { get; } = new ObservableCollection<Location>();

        /// <summary>
        /// The folder this one is in; null for the root.
        /// </summary>
        public Location Parent { get; private set; }

        /// <summary>
        /// The folder's path from the root, as the user reads it (Root/Acme/Docs).
        /// </summary>
        public string DisplayValuePath => Parent == null ? Name : Parent.DisplayValuePath + "/" + Name;

        public void AddChildrenLocaton(Location location)
        {
            location.Parent = this;
            Children.Add(location);
        }

        /// <summary>
        /// This location first, then every folder below it, depth first.
        /// </summary>
        public IEnumerable<Location> GetNodeAndDescendants()
        {
            return new[] { this }.Concat(Children.SelectMany(child => child.GetNodeAndDescendants()));
        }
    }
}
