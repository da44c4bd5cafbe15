/*
 * Counts, for one paragraph unit, how many tag pairs on the source side and on the target side
 * share the same "Id" metadata, keeping only ids that occur more than once.
 * InitializeClonedTagPairs must run first to build both maps. SwitchToSourceTagPairs or
 * SwitchToTargetTagPairs then picks which map the other calls read and change. Callers check
 * IsClonedTagPair, decrement the count as each copy is handled, and use IsFirstClonedTagPair and
 * IsLastClonedTagPair to tell the first and last copy apart.
 */
#region Using directives

using System;
using System.Linq;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

#endregion

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer
{
	internal class ClonedTagPairsContext : IClonedTagPairsContext
	{
		#region types
		/// <summary>
		/// Count starts at the number of copies of one id and goes down with each decrement; the
		/// flag is set by the first IsFirstClonedTagPair query.
		/// </summary>
		private class ClonedTagPair
		{
			public ClonedTagPair(int count)
			{
				Count = count;
				IsFirstClonedTagPair = false;
			}

			public int Count { get; set; }

			public bool IsFirstClonedTagPair { get; set; }
		}
		#endregion

		#region Fields
		private IDictionary<string, ClonedTagPair> _sourceClonedTagPairs;
		private IDictionary<string, ClonedTagPair> _targetClonedTagPairs;
		/// <summary>
		/// Points at one of the two maps and is null until a Switch call, so the public queries
		/// fail if called before switching.
		/// </summary>
		private IDictionary<string, ClonedTagPair> _currentClonedTagPairs;
		#endregion

		#region Public methods
		public void InitializeClonedTagPairs(IParagraphUnit paragraphUnit)
		{
			_sourceClonedTagPairs = ExtractClonedTagPairs(paragraphUnit.Source);
			_targetClonedTagPairs = ExtractClonedTagPairs(paragraphUnit.Target);
		}

		public void SwitchToSourceTagPairs()
		{
			_currentClonedTagPairs = _sourceClonedTagPairs;
		}

		public void SwitchToTargetTagPairs()
		{
			_currentClonedTagPairs = _targetClonedTagPairs;
		}

		public bool IsClonedTagPair(IMetaDataContainer metaDataContainer)
		{
			var id = metaDataContainer.GetMetaData("Id");

			// A tag with a missing or empty Id is never treated as cloned.
			return !string.IsNullOrEmpty(id) && _currentClonedTagPairs.ContainsKey(id);
		}

		public void DecrementClonedTagPairCount(string xliffId)
		{
			if (_currentClonedTagPairs.ContainsKey(xliffId))
			{
				_currentClonedTagPairs[xliffId].Count--;
			}
		}

		/// <summary>
		/// Returns true only on the first call for an id in the current map and false afterwards;
		/// an id not in the map throws, because the indexer is used without a check.
		/// </summary>
		public bool IsFirstClonedTagPair(string xliffId)
		{
			if (_currentClonedTagPairs[xliffId].IsFirstClonedTagPair)
			{
				return false;
			}

			_currentClonedTagPairs[xliffId].IsFirstClonedTagPair = true;
			return true;
		}

		public bool IsLastClonedTagPair(string xliffId)
		{
			// Example: an id with three copies starts at Count 3 and returns true only after three
			// decrements.
			return _currentClonedTagPairs[xliffId].Count == 0;
		}
		#endregion

		#region Private methods

		private Dictionary<string, ClonedTagPair> ExtractClonedTagPairs(IAbstractMarkupDataContainer abstractMarkupDataContainer)
		{
			var tagPairs = abstractMarkupDataContainer.AllSubItems.OfType<ITagPair>();

			// Example: three tag pairs with Id "a" and one with Id "b" give { "a": Count 3 }, and
			// "b" is dropped as not cloned.
			return tagPairs.Where(TagPairContainsMetaDataId())
										 .GroupBy(GetXliffId)
										 .Where(IsTagPairCloned)
										 .ToDictionary(xliffId => xliffId.Key, xliffId => new ClonedTagPair(xliffId.Count()));
		}

		private static Func<ITagPair, bool> TagPairContainsMetaDataId()
		{
			return tagPair => tagPair.TagProperties.MetaDataContainsKey("Id");
		}

		private string GetXliffId(IAbstractTag abstractTag)
		{
			return abstractTag.TagProperties.GetMetaData("Id");
		}

		private bool IsTagPairCloned(IGrouping<string, ITagPair> grouping)
		{
			return grouping.Count() > 1;
		}
		#endregion
	}
}
