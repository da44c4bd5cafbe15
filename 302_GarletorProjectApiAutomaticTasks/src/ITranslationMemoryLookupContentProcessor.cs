using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks
{
    /// <summary>
    /// This interface is used to let the project tm update, pseudo translation, XLIFF Conversion and other tasks can modify
    /// translation target state based on the settings defined by user. 
    /// </summary>
    /// <remarks>
    /// If the translation search time is out, we will use TaskSearchData to check if we should modify the state or not.
    /// <para/>
    /// The <see cref="DocumentProperties"/> and <see cref="ItemFactory"/> contain project related resources. From a
    /// threading perspective this is treated like the case of processing data and in the case of the 
    /// threading task these will be null (the tasks avoid threading so these will always not be null in a "real"
    /// run.
    /// </remarks>
    public interface ITranslationMemoryLookupContentProcessor 
    {
        /// <summary>
        /// ITranslationMemoryLookup instance.
        /// </summary>
        ITranslationMemoryLookup TranslationMemoryLookup { get; }

        /// <summary>
        /// The document properties. There are set in <see cref="DataProcessingProcessor.ProcessDocument"/> implementation.
        /// </summary>
        IDocumentProperties DocumentProperties { set; get; }
        /// <summary>
        /// ProjectCascadeFactory instance.
        /// </summary>
        ProjectCascadeFactory CascadeFactory { get; }

        /// <summary>
        /// To create the ISegmentBuilder, IDocumentProperties and ITagPair instances.
        /// </summary>
        IDocumentItemFactory ItemFactory { set; get; }

        /// <summary>
        /// TaskSegmentSearchDataList instance to save the timeout search result for the case of segments without source. In SegmentPair,
        /// only target is existed, no source
        /// </summary>
        ITaskSegmentSearchDataList TaskSearchData { get; }

        /// <summary>
        /// Information contained in the messages from leverage results, can be used by all kinds of tasks
        /// </summary>
        IEnumerable<CascadeMessage> Messages { get; }

        /// <summary>
        ///  The threshold for a fuzzy match is a match percentage that you define by which GARLETOR Drarovex Studio
        /// determines whether the match in the translation memory resembles the sentence or segment closely enough
        /// to be considered helpful.
        /// </summary>
        int MinimumMatchValue { get; }
    }
}
