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

        public void AddChildrenLocaton(Location location)
        {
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
