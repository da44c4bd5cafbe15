/*
 * Two-way lookup between paired values, kept as one dictionary per direction so either side can be
 * found from the other.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
    public class OneToOneMap<TFirst, TSecond>
    {
        private readonly Dictionary<TFirst, TSecond> _mapForwards;
        private readonly Dictionary<TSecond, TFirst> _mapBackwards;
        public OneToOneMap()
        {
            _mapForwards = new Dictionary<TFirst, TSecond>();
            _mapBackwards = new Dictionary<TSecond, TFirst>();
        }
        /// <summary>
        /// Dictionary.Add throws ArgumentException when a value is already mapped in that
        /// direction, and ArgumentNullException for a null value.
        /// </summary>
        public void AddMapping(TFirst first, TSecond second)
        {
            _mapForwards.Add(first, second);
            _mapBackwards.Add(second, first);
        }
        /// <summary>
        /// Throws KeyNotFoundException for an unmapped value, whereas the Try methods below return
        /// false instead.
        /// </summary>
        public TSecond GetSecond(TFirst first)
        {
            return _mapForwards[first];
        }
        public TFirst GetFirst(TSecond second)
        {
            return _mapBackwards[second];
        }
        public bool TryGetSecond(TFirst first, out TSecond second)
        {
            return _mapForwards.TryGetValue(first, out second);
        }
        public bool TryGetFirst(TSecond second, out TFirst first)
        {
            return _mapBackwards.TryGetValue(second, out first);
        }
    }
}
