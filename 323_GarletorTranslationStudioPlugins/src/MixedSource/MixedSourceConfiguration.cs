/*
 * Keeps one shared store, reached through Current, that maps file ids to active segment info,
 * along with a default that follows the latest change. A non-null value is stored and becomes the
 * default, while null removes that file's entry.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Plugins.AnyTM.MixedSource
{
   public class MixedSourceConfiguration
   {
      public static MixedSourceConfiguration Current = new MixedSourceConfiguration();

      private readonly Dictionary<string, ActiveSegmentInfo> _activeSegments = new Dictionary<string, ActiveSegmentInfo>();

      private MixedSourceConfiguration()
      {}

      public ActiveSegmentInfo DefaultActiveSegmentInfo { get; set; }

      public bool IsValid { get; set; }

      public void SetActiveSegmentInfo(string fileId, ActiveSegmentInfo segmentInfo)
      {
         if (segmentInfo != null)
         {
            _activeSegments[fileId] = segmentInfo;
            DefaultActiveSegmentInfo = segmentInfo;
         }
         else
         {
            if (_activeSegments.ContainsKey(fileId))
            {
               _activeSegments.Remove(fileId);
               // This clears the default whenever any stored file is removed, even when the
               // default came from another file.
               DefaultActiveSegmentInfo = null;
            }
         }
      }

      public ActiveSegmentInfo GetSegmentInfo(string fileId)
      {
         _activeSegments.TryGetValue(fileId, out var segInfo);
         return segInfo;
      }
   }
}
