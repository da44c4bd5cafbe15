/*
 * Identifies a translation memory by Guid and gives its integer penalty.
 */
using System;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model
{
    public class TranslationMemoryInfo
    {
        public Guid Id { get; set; }
        public int Penalty { get; set; }
    }
}
