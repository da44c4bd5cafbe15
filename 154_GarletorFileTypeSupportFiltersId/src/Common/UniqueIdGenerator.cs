/*
 * Builds ids of the form StoryId_n from a per-instance counter that advances only when an id is
 * produced; a null or empty StoryId gives an empty string and leaves the counter alone.
 */
using System;
namespace Garletor.FileTypeSupport.Filters.Idml.Common
{
    public class UniqueIdGenerator
    {
        #region constructor
        public UniqueIdGenerator()
        {
        }
        #endregion

        #region private properties
        private int _counter;

        #endregion

        #region public properties
        public String StoryId { get;set; }

        #endregion
        public String GetUniqueId()
        {
 			if(String.IsNullOrEmpty(StoryId))
				{
				return "";
            }
			string uniqueingedId = String.Format(@"{0}_{1}", StoryId, _counter);
			_counter++;
			return uniqueingedId;
        }
        public void ResetUniqueId(String storyId)
        {
            StoryId = storyId;
            // Counting restarts at 1, so after ResetUniqueId("s1") calls return "s1_1" then
            // "s1_2"; without a reset the counter starts at 0.
            _counter = 1;

        }
     }
}
