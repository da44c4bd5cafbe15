using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// A position in nested markup data: one <see cref="LevelLocation"/> for each container from the top one down.
    /// </summary>
    public class Location : ICloneable, IEquatable<Location>
    {
        private readonly List<LevelLocation> _levels = new List<LevelLocation>();

        public Location()
        {
        }

        /// <summary>
        /// The first or the last position in the container (at its top level).
        /// </summary>
        public Location(IAbstractMarkupDataContainer container, bool firstLocation)
        {
            _levels.Add(new LevelLocation(container, firstLocation ? 0 : container.Count));
        }

        /// <summary>
        /// The position of the item, seen from <paramref name="container"/>, which holds it directly or deeper.
        /// </summary>
        public Location(IAbstractMarkupDataContainer container, IAbstractMarkupData item)
        {
            var levels = new List<LevelLocation>();
            IAbstractMarkupData current = item;
            while (current != null && current.Parent != null)
            {
                levels.Insert(0, new LevelLocation(current.Parent, current.IndexInParent));
                if (ReferenceEquals(current.Parent, container))
                {
                    break;
                }
                current = current.Parent as IAbstractMarkupData;
            }
            _levels.AddRange(levels);
        }

        public Location(IEnumerable<LevelLocation> levels)
        {
            _levels.AddRange(levels);
        }

        public IList<LevelLocation> Levels => _levels;

        public LevelLocation TopLevel => _levels.FirstOrDefault();

        public LevelLocation BottomLevel => _levels.LastOrDefault();

        /// <summary>
        /// The item at the position, or null when the position is at the end of its container.
        /// </summary>
        public IAbstractMarkupData ItemAtLocation => BottomLevel?.ItemAtLocation;

        public bool IsValid => _levels.Count > 0 && _levels.All(l => l.IsValid);

        /// <summary>
        /// Goes to the next position, depth first: into a container at the position, else past the item,
        /// else out of the container. Returns false at the end of the top container.
        /// </summary>
        public bool MoveNext()
        {
            var bottom = BottomLevel;
            if (bottom == null)
            {
                return false;
            }
            if (bottom.ItemAtLocation is IAbstractMarkupDataContainer container)
            {
                _levels.Add(new LevelLocation(container, 0));
                return true;
            }
            if (!bottom.IsAtEnd)
            {
                bottom.Index++;
                return true;
            }
            if (_levels.Count == 1)
            {
                return false;
            }
            _levels.RemoveAt(_levels.Count - 1);
            BottomLevel.Index++;
            return true;
        }

        public object Clone() => new Location(_levels.Select(l => (LevelLocation)l.Clone()));

        public bool Equals(Location other) => other != null && _levels.SequenceEqual(other._levels);

        public override bool Equals(object obj) => Equals(obj as Location);

        public override int GetHashCode() => _levels.Aggregate(17, (h, l) => h * 31 + l.GetHashCode());
    }
}
