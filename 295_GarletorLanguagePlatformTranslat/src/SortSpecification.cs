/*
 * Parses and holds an ordered list of sort criteria, each a field name with a direction; ToString
 * writes them back in the same form the parser reads, with criteria separated by spaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// How search results are ordered: field names each with a direction, written as
	/// "Sco/D ChD/D" (score descending, then change date descending).
	/// </summary>
	[DataContract]
	public class SortSpecification
	{
		[DataContract]
		public enum SortDirection
		{
			[EnumMember] Ascending,
			[EnumMember] Descending
		}

		[DataContract]
		public class SortCriterium
		{
			public SortCriterium()
			{
			}

			public SortCriterium(string fieldName, SortDirection direction)
			{
				FieldName = fieldName;
				Direction = direction;
			}

			[DataMember]
			public string FieldName { get; set; }

			[DataMember]
			public SortDirection Direction { get; set; }

			public override string ToString()
			{
				return FieldName + "/" + (Direction == SortDirection.Ascending ? "A" : "D");
			}
		}

		[DataMember]
		private List<SortCriterium> _criteria = new List<SortCriterium>();

		public SortSpecification()
		{
		}

		public SortSpecification(string specification)
		{
			if (string.IsNullOrWhiteSpace(specification))
				return;
			// Criteria may be separated by spaces, tabs or commas, and empty pieces are skipped,
			// so "Sco/D,, ChD" yields two criteria.
			foreach (string part in specification.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] pieces = part.Split('/');
				// More than one slash, or nothing before the slash, makes the whole specification
				// invalid; "Sco/D/A" and "/D" both throw.
				if (pieces.Length > 2 || pieces[0].Length == 0)
					throw new Core.LanguagePlatformException(Core.ErrorCode.TMInvalidSortSpecification, specification);
				// Without a direction a criterion sorts ascending, so "ChD" equals "ChD/A"; the
				// letter is read in any case, so "d" counts as "D".
				SortDirection dir = SortDirection.Ascending;
				if (pieces.Length == 2)
				{
					switch (pieces[1].ToUpperInvariant())
					{
						case "A": dir = SortDirection.Ascending; break;
						case "D": dir = SortDirection.Descending; break;
						default: throw new Core.LanguagePlatformException(Core.ErrorCode.TMInvalidSortSpecification, specification);
					}
				}
				// The field name is kept as written; SearchResults compares these names without
				// regard to case.
				_criteria.Add(new SortCriterium(pieces[0], dir));
			}
		}

		public int Count => _criteria.Count;

		public SortCriterium this[int index] => _criteria[index];

		public IEnumerable<SortCriterium> Criteria => _criteria;

		public void Add(SortCriterium criterium)
		{
			_criteria.Add(criterium);
		}

		public override string ToString()
		{
			return string.Join(" ", _criteria.Select(c => c.ToString()));
		}
	}
}
