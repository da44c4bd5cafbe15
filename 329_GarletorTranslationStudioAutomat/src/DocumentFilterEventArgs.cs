using System;

using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.ProjectAutomation.FileBased;
using Garletor.TranslationStudioAutomation.IntegrationApi.DisplayFilters;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
	/// <summary>
	/// Provides event arguments for setting segment filters.
	/// </summary>
	public class DocumentFilterEventArgs : EventArgs
	{
        /// <summary>
        /// A subscriber fills these in: a null filter with both counts at zero stands for the state
        /// before any handler has run.
        /// </summary>
        internal DocumentFilterEventArgs()
        {
            DisplayFilter = null;
            // The counts are plain ints with no checks, so nothing here keeps the filtered count
            // at or below the total.
            FilteredSegmentPairsCount = 0;
            TotalSegmentPairsCount = 0;
        }

		/// <summary>
		/// Gets or sets the segment pair filter.
		/// </summary>
		/// <value>
		/// The segment pair filter.
		/// </value>
        public IDisplayFilter DisplayFilter { get; set; }

		/// <summary>
		/// Gets or sets the filtered segment pairs count.
		/// </summary>
		/// <value>
		/// The filtered segment pairs count.
		/// </value>
		public int FilteredSegmentPairsCount { get; set; }

		/// <summary>
		/// Gets or sets the total segment pairs count.
		/// </summary>
		/// <value>
		/// The total segment pairs count.
		/// </value>
		public int TotalSegmentPairsCount { get; set; }
	}
}
