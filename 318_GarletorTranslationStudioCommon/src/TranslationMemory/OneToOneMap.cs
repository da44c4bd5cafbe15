using System.Collections.Generic;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
  /// <summary>
  /// Maps from one type to the another.
  /// </summary>
  /// <typeparam name="TFirst">The first type</typeparam>
  /// <typeparam name="TSecond">The second type</typeparam>
  public class OneToOneMap<TFirst, TSecond>
  {
    /// <summary>
    /// The two dictionaries must stay mirror images, so every write goes through AddMapping. No
    /// entry is ever removed.
    /// </summary>
    private readonly Dictionary<TFirst, TSecond> _mapForwards;
    private readonly Dictionary<TSecond, TFirst> _mapBackwards;

    /// <summary>
    /// Create a new instance of the One to One map.
    /// </summary>
    public OneToOneMap()
    {
      _mapForwards = new Dictionary<TFirst, TSecond>();
      _mapBackwards = new Dictionary<TSecond, TFirst>();
    }


    /// <summary>
    /// Checks if the map contains the first item.
    /// </summary>
    /// <param name="first">The item being checked.</param>
    /// <returns>True if the map contains the item, otherwise false.</returns>
    public bool Contains(TFirst first)
    {
      // If TFirst and TSecond are the same type, calls to either Contains overload are ambiguous
      // and fail to compile.
      return _mapForwards.ContainsKey(first);
    }

    /// <summary>
    /// Checks if the map contains the second item.
    /// </summary>
    /// <param name="second">The item being checked.</param>
    /// <returns>True if the map contains the item, otherwise false.</returns>
    public bool Contains(TSecond second)
    {
      return _mapBackwards.ContainsKey(second);
    }


    /// <summary>
    /// Adds a mapping from TFirst to TSecond and vice versa.
    /// </summary>
    public void AddMapping(TFirst first, TSecond second)
    {
      // Both keys must be new: Dictionary.Add throws ArgumentException on a duplicate key and
      // ArgumentNullException on a null one.
      _mapForwards.Add(first, second);
      _mapBackwards.Add(second, first);
    }

    /// <summary>
    /// Gets the second item corresponding to the first.
    /// </summary>
    public TSecond GetSecond(TFirst first)
    {
      // Throws KeyNotFoundException when absent; TryGetSecond avoids this.
      return _mapForwards[first];
    }

    /// <summary>
    /// Gets the first item corresponding to the second.
    /// </summary>
    public TFirst GetFirst(TSecond second)
    {
      // Throws KeyNotFoundException when absent; TryGetFirst avoids this.
      return _mapBackwards[second];
    }

    /// <summary>
    /// A safe version of GetSecond, returns true if a match is found.
    /// It is faster to use this method rather than first calling Contains and then calling GetSecond.
    /// </summary>
    public bool TryGetSecond(TFirst first, out TSecond second)
    {
      return _mapForwards.TryGetValue(first, out second);
    }

    /// <summary>
    /// A safe version of GetFirst, returns true if a match is found.
    /// It is faster to use this method rather than first calling Contains and then calling GetFirst.
    /// </summary>
    public bool TryGetFirst(TSecond second, out TFirst first)
    {
      return _mapBackwards.TryGetValue(second, out first);
    }
  }
}
