/*
 * Immutable line-and-offset position of an entity in the MIF input, with value equality, ordering
 * by line and then by offset, and a comma-separated text form. ToString writes "3, 7" and TryParse
 * trims each part, so the two round-trip.
 */
using System;
using System.Diagnostics;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader
{
	[DebuggerDisplay("({LineIndex}, {LineOffset})")]
	public class EntityLocation : IComparable<EntityLocation>
	{
		public EntityLocation(long lineIndex, long lineOffset)
		{
			LineOffset = lineOffset;
			LineIndex = lineIndex;
		}
		public long LineIndex { get; }
		public long LineOffset { get; }

		public override bool Equals(object obj)
		{
			EntityLocation entityLocation = obj as EntityLocation;
			return entityLocation != null && (entityLocation.LineOffset == LineOffset && entityLocation.LineIndex == LineIndex);
		}

		public override int GetHashCode()
		{
			// 397 is an odd multiplier that mixes the two fields; unchecked lets the product wrap
			// instead of throwing.
			return unchecked((LineIndex.GetHashCode() * 397) ^ LineOffset.GetHashCode());
		}

		public override string ToString()
		{
			return $"{LineIndex}, {LineOffset}";
		}

		private const char CommaChar = ',';
		public static bool TryParse(string location, out EntityLocation parsedLocation)
		{
			parsedLocation = null;
			if (string.IsNullOrEmpty(location))
			{
				return false;
			}
			// Parts after the second are ignored, so "3,7,9" parses as (3, 7); fewer than two
			// parts fails.
			string[] locations = location.Split(CommaChar);
			if (locations.Length < 2)
			{
				return false;
			}

			try
			{
				// Parsed as int although the properties are long, so values outside int range
				// fail; any parse exception turns into false with a null result.
				var lineIndex = int.Parse(locations[0].Trim(), CultureInfo.InvariantCulture);
				var lineOffset = int.Parse(locations[1].Trim(), CultureInfo.InvariantCulture);
				parsedLocation = new EntityLocation(lineIndex, lineOffset);
			}
			catch
			{
				parsedLocation = null;
				return false;
			}
			return true;
		}

		public int CompareTo(EntityLocation other)
		{
			if (ReferenceEquals(this, other))
			{
				return 0;
			}

			// A null other sorts before every instance.
			if (other == null)
			{
				return 1;
			}

			int comparison = LineIndex.CompareTo(other.LineIndex);
			return comparison != 0 ? comparison : LineOffset.CompareTo(other.LineOffset);
		}
	}
}
