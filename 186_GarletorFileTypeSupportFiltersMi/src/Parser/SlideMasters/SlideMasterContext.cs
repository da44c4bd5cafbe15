/*
 * Carries per-master state across the routes: the current master's path, id and zero-based index,
 * plus its ordered layout relation IDs. PrepareNewSlideMaster should run before layouts are
 * recorded. It starts a fresh list rather than clearing the old one, so an enumerable taken
 * earlier keeps the previous master's entries.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideLayouts;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters
{
	internal class SlideMasterContext
	{
		private List<SlideLayoutId> _slideLayoutRelationIds;
		private short _currentSlideLayoutIndexInMaster;

		public string CurrentSlideMasterFilePath { get; private set; }

		public string CurrentSlideMasterId { get; private set; }

		public short CurrentSlideMasterIndex { get; private set; }

		public IEnumerable<SlideLayoutId> SlideLayoutRelationIds => _slideLayoutRelationIds;

		public SlideMasterContext()
		{
			_slideLayoutRelationIds = new List<SlideLayoutId>();
			// The index starts at -1 so that the first PrepareNewSlideMaster call yields index 0.
			CurrentSlideMasterIndex = -1;
		}

		public void PrepareNewSlideMaster(string currentSlideMasterFilePath, string currentSlideMasterId)
		{
			CurrentSlideMasterFilePath = currentSlideMasterFilePath;
			CurrentSlideMasterId = currentSlideMasterId;
			CurrentSlideMasterIndex++;

			_slideLayoutRelationIds = new List<SlideLayoutId>();
			// This resets the counter to -1 so the pre-increment below gives the first layout 0.
			// For example, three layouts get 0, 1 and 2.
			_currentSlideLayoutIndexInMaster = -1;
		}

		public void RecordSlideLayoutRelationId(string relationId)
		{
			var slideLayoutId = new SlideLayoutId
			{
				RelationId = relationId,
				IndexInMaster = ++_currentSlideLayoutIndexInMaster
			};
			_slideLayoutRelationIds.Add(slideLayoutId);
		}
	}
}
