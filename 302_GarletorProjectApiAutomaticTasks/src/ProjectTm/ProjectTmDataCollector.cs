/*
 * Builds a map from each file's integer key to a new content processor, but only for files whose
 * language direction passes the supplied TM check delegate. The map is filled in the constructor,
 * and a null or empty file list leaves it empty.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework;
using Garletor.ProjectApi;

namespace Garletor.ProjectApi.AutomaticTasks.ProjectTm
{
    class ProjectTmDataCollector
    {
        public Dictionary<int, ProjectTmContentProcessor> ContentProcessors { get; private set; }

        private readonly CheckTranslationMemoryDelegate _checkTranslationMemory;
        private readonly TaskCancelledDelegate _checkCancel;

        public ProjectTmDataCollector(List<Pair<int, IExecutingTaskFile>> files,
            CheckTranslationMemoryDelegate checkIfProjectTmExistAndCreateItIfNecessary, TaskCancelledDelegate checkCancel)
        {
            ContentProcessors = new Dictionary<int, ProjectTmContentProcessor>();
            _checkTranslationMemory = checkIfProjectTmExistAndCreateItIfNecessary;
            _checkCancel = checkCancel;

            Initialize(files);
        }

        private void Initialize(List<Pair<int, IExecutingTaskFile>> files)
        {
            if (files == null || !files.Any())
            {
                return;
            }

            foreach (Pair<int, IExecutingTaskFile> pair in files)
            {
                _checkCancel();

                IExecutingTaskFile file = pair.Second;
                ILanguageDirection languageDirection = file.TranslatableFile.LanguageDirection;

                if (_checkTranslationMemory(languageDirection))
                {
                    // Dictionary.Add throws on a duplicate key, so every pair's First value must
                    // be unique in the list.
                    ContentProcessors.Add(pair.First, new ProjectTmContentProcessor(_checkCancel));
                }
            }
        }
    }
}
