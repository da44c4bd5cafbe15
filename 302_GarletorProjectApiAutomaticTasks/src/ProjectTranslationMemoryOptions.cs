using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.ProjectApi.AutomaticTasks
{
    /// <summary>
    /// Contains <see cref="ProjectTranslationMemoryLocation"/>s for each target language
    /// </summary>
    public class ProjectTranslationMemoryOptions
    {
       
        /// <summary>
        /// Parameter key under which these options are stored; changing it means options saved
        /// under the old key are no longer found.
        /// </summary>
        public const string  PARAMETERNAME = "ProjectTranslationMemoryOptions";

        private bool _exportSegments;
        private List<ProjectTranslationMemoryLocation> _locations = new List<ProjectTranslationMemoryLocation>();
        /// <summary>
        /// One nine-element array per file, in the fixed order of SetWordCounts' parameters;
        /// GetWordCounts reads back by index, so both must keep the same order.
        /// </summary>
        private readonly Dictionary<Guid, int[]> _wordCounts = new Dictionary<Guid, int[]>();

        /// <summary>
        /// Whether source segments should be exported to each pretranslated translation memory
        /// </summary>
        public bool ExportSegments
        {
            get { return this._exportSegments; }
            set { this._exportSegments = value; }
        }

        /// <summary>
        /// The locations where translation memories will be saved, one per target language
        /// </summary>
        public List<ProjectTranslationMemoryLocation> Locations
        {
            get { return _locations; }
            set { _locations = value; }
        }

        /// <summary>
        /// Returns the pretranslated translation memory for the given target language
        /// </summary>
        public ProjectTranslationMemoryLocation GetLocation(int targetLcid)
        {
            // Returns null when no location matches; if several share the same language, only the
            // first in list order is used.
            return _locations.FirstOrDefault(loc => loc.TargetLcid == targetLcid);
        }
        
       /// <summary>
       /// Stores one count set per file; calling again for the same file replaces its earlier
       /// counts rather than adding to them.
       /// </summary>
       public void SetWordCounts(Guid fileGuid, int repetitions, int matchesContextTm, int matches100, int matchesFuzzy1, int matchesFuzzy2, int matchesFuzzy3, int matchesFuzzy4, int noMatches, int total)
        {
            var match = new[]
                {
                    repetitions,
                    matchesContextTm,
                    matches100,
                    matchesFuzzy1,
                    matchesFuzzy2,
                    matchesFuzzy3,
                    matchesFuzzy4,
                    noMatches,
                    total
                };
            _wordCounts[fileGuid] = match;
        }

        /// <summary>
        /// Returns false and sets every count to zero when the file has no stored counts, so a
        /// false result must not be read as a file with zero words.
        /// </summary>
        public bool GetWordCounts(Guid fileGuid, out int repetitions, out int matchesContextTm,
                                  out int matches100, out int matchesFuzzy1, out int matchesFuzzy2,
                                  out int matchesFuzzy3, out int matchesFuzzy4, out int noMatches, out int total)
        {
            int[] match;
            if (_wordCounts.TryGetValue(fileGuid, out match))
            {
                repetitions = match[0];
                matchesContextTm = match[1];
                matches100 = match[2];
                matchesFuzzy1 = match[3];
                matchesFuzzy2 = match[4];
                matchesFuzzy3 = match[5];
                matchesFuzzy4 = match[6];
                noMatches = match[7];
                total = match[8];
                return true;
            }
            repetitions = 0;
            matchesContextTm = 0;
            matches100 = 0;
            matchesFuzzy1 = 0;
            matchesFuzzy2 = 0;
            matchesFuzzy3 = 0;
            matchesFuzzy4 = 0;
            noMatches = 0;
            total = 0;
            return false;
        }
    }

    /// <summary>
    /// The location for a pretranslated translation memory for a target language
    /// </summary>
    public class ProjectTranslationMemoryLocation
    {
        /// <summary>
        /// Pattern passed to Directory.GetFiles, so it matches any file ending in .tmw inside the
        /// folder itself.
        /// </summary>
        private const string FILE_FILTER_TMW = "*.tmw";

        private int    _targetLcid;
        private string _translationMemoryFolder;

        public ProjectTranslationMemoryLocation()
        {            
        }

        public ProjectTranslationMemoryLocation(int targetLcid, string translationMemoryFolder)
        {
            _targetLcid = targetLcid;
            _translationMemoryFolder = translationMemoryFolder;
        }

        /// <summary>
        /// The target language for which this location stores the pretranslated translation memory
        /// </summary>
        public int TargetLcid
        {
            get { return _targetLcid; }
            set { _targetLcid = value; }
        }

        /// <summary>
        /// The path where the pretranslated translation memory resides
        /// </summary>
        public string TranslationMemoryFolder
        {
            get { return _translationMemoryFolder; }
            set { _translationMemoryFolder = value; }
        }

        /// <summary>
        /// Returns the path of the first found .tmw file in TranslationMemoryFolder
        /// </summary>
        public string GetTmwFilePath()
        {
            // GetFiles throws if the folder is missing, and returns names in no guaranteed order,
            // so "first" can differ between runs when several .tmw files exist.
            string[] files = System.IO.Directory.GetFiles(TranslationMemoryFolder, FILE_FILTER_TMW);
            return files[0];
        }
    }

}
