using System.Collections.Generic;
using Garletor.LanguagePlatform.TranslationMemory;
namespace Garletor.BestMatchService.TranslationProvider.BatchTranslation
{
    /// <summary>
    /// Data carrier for one batch of a translation task; plain settable properties with no
    /// validation.
    /// </summary>
    internal class BatchTaskData
    {
        public string TaskId { get; set; }      //批处理taskID
        /// <summary>
        /// Null until assigned; holds one WordCounts entry per statistics record.
        /// </summary>
        public List<WordCounts> SegmentsStatistics { get; set; }               //批处理的统计SegmentsStatistics
        public bool IsLastBatch { get; set; }  //是否是本批次的最后一个

        /// <summary>
        /// Whether the batch task asks for machine translation besides the translation memories.
        /// </summary>
        public bool UseMachineTranslation { get; set; }
    }
}
