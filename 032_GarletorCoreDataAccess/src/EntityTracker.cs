using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Garletor.Core.Api.DataAccess;

namespace Garletor.Core.DataAccess
{
	/// <summary>
	/// Remembers the column values of the entities a context loaded or saved, so that a later
	/// save writes only the columns that changed. Contexts created with the same tracker share
	/// what it remembers; it holds the entities weakly.
	/// </summary>
	public class EntityTracker
	{
		private readonly ConditionalWeakTable<Entity, Dictionary<string, object>> _snapshots =
			new ConditionalWeakTable<Entity, Dictionary<string, object>>();

		/// <summary>
		/// Records the entity's current column values.
		/// </summary>
		internal void Track(Entity entity)
		{
			Forget(entity);
			// Byte arrays are copied, so a change made in place is seen as a change.
			_snapshots.Add(entity, EntityMapper.GetColumnValues(entity)
				.ToDictionary(c => c.Key, c => c.Value is byte[] bytes ? bytes.Clone() : c.Value));
		}

		/// <summary>
		/// Drops what is known of the entity (after it was deleted).
		/// </summary>
		internal void Forget(Entity entity)
		{
			_snapshots.Remove(entity);
		}

		/// <summary>
		/// Gets the columns whose values differ from those recorded, or null when the entity
		/// is not tracked.
		/// </summary>
		internal ICollection<string> GetChangedColumns(Entity entity)
		{
			Dictionary<string, object> snapshot;
			if (!_snapshots.TryGetValue(entity, out snapshot))
			{
				return null;
			}

			return EntityMapper.GetColumnValues(entity)
				.Where(c => !snapshot.ContainsKey(c.Key) || !ValuesEqual(snapshot[c.Key], c.Value))
				.Select(c => c.Key)
				.ToList();
		}

		private static bool ValuesEqual(object a, object b)
		{
			var bytesA = a as byte[];
			var bytesB = b as byte[];
			if (bytesA != null && bytesB != null)
			{
				return bytesA.SequenceEqual(bytesB);
			}
			return Equals(a, b);
		}
	}
}
