/*
 * Holds the slicers and slicer cache definitions gathered from paragraph units until the slicer
 * parts are written, plus the markup writer of the part currently being written. Slicers are
 * grouped by slicer file path and cache definitions are kept by cache file path. These two sets of
 * paths decide which files TableSlicersWriter rewrites.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables.Slicers
{
    class SlicersWriterContext
    {
        /// <summary>
        /// Keyed by slicer file relative path; each list keeps its slicers in the order they were
        /// added.
        /// </summary>
        private readonly Dictionary<string, List<Parser.Grid.Tables.TableSlicer>> _tableSlicersByFile;
        /// <summary>
        /// Keyed by cache file relative path, with one definition per path.
        /// </summary>
        private readonly Dictionary<string, Parser.Grid.Tables.SlicerCacheDefinition> _slicerCacheDefinitions;
        /// <summary>
        /// Replaced by TableSlicersWriter for each part, and the routes write through whichever
        /// writer is current.
        /// </summary>
        public MarkupWriter MarkupWriter { get; set; }

        public SlicersWriterContext()
        {
            _tableSlicersByFile = new Dictionary<string, List<Parser.Grid.Tables.TableSlicer>>();
            _slicerCacheDefinitions = new Dictionary<string, Parser.Grid.Tables.SlicerCacheDefinition>();
        }

        public void AddSlicer(Parser.Grid.Tables.TableSlicer tableSlicer)
        {
            var path = tableSlicer.SlicerFileRelativePath;
            List<Parser.Grid.Tables.TableSlicer> slicerList;
            if (!_tableSlicersByFile.TryGetValue(path, out slicerList))
            {
                slicerList = new List<Parser.Grid.Tables.TableSlicer>();
                _tableSlicersByFile[path] = slicerList;
            }
            slicerList.Add(tableSlicer);
            // Each added slicer also records its cache definition, so its cache file is rewritten
            // even when no paragraph unit names that file on its own.
            StoreSlicerCacheDefinitions(tableSlicer.CacheDefinition);
        }

        public void StoreSlicerCacheDefinitions(Parser.Grid.Tables.SlicerCacheDefinition cacheDefinition)
        {
            if (string.IsNullOrEmpty(cacheDefinition.FileRelativePath)) return;
            // The first definition stored for a path wins. For example, when two slicers share one
            // cache file, only the first slicer's CacheDefinition object is kept here, and later
            // changes to SourceName land on that object.
            if (_slicerCacheDefinitions.ContainsKey(cacheDefinition.FileRelativePath)) return;
            _slicerCacheDefinitions.Add(cacheDefinition.FileRelativePath, cacheDefinition);
        }

        public IEnumerable<string> GetSlicerFileRelativePaths()
        {
            return _tableSlicersByFile.Keys;
        }

        public Parser.Grid.Tables.TableSlicer GetSlicer(string name, string cacheName)
        {
            foreach (var tableSlicers in _tableSlicersByFile.Values)
            {
                // Searches each file's list in turn and returns the first slicer whose name and
                // cache name both match, or null if none does.
                var slicer = tableSlicers.FirstOrDefault(ts => ts.Name == name && ts.CacheDefinition.Name == cacheName);
                if (slicer != null)
                    return slicer;
            }
            return null;
        }

        public IEnumerable<string> GetSlicerCacheFilePaths()
        {
            return _slicerCacheDefinitions.Keys;
        }

        public Parser.Grid.Tables.SlicerCacheDefinition GetCacheDefinition(string name)
        {
            foreach (var cacheDefinition in _slicerCacheDefinitions.Values)
            {
                // Matched by cache name, not by file path, and the first match found is returned.
                if (cacheDefinition.Name == name)
                    return cacheDefinition;
            }
            return null;
        }
    }
}
