/*
 * Carries one set of counts: words, characters, segments, placeables and tags, each a plain
 * integer that defaults to zero.
 */
namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model
{
    public class CountData
    {
        public int Words { get; set; }
        public int Characters { get; set; }
        public int Segments { get; set; }
        public int Placeables { get; set; }
        public int Tags { get; set; }
    }
}
