using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OpenAI.TerminologyScoreCalculator;
using OpenAI.TerminologyScoreCalculator.Models;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>The term score calculator (222).</summary>
    public class ScoreCalculatorTests
    {
        [Fact]
        public async Task Search_scores_terms_and_keeps_those_above_the_threshold_best_first()
        {
            var terms = new List<TermResult>
            {
                new TermResult { Id = 1, Text = "printer" },
                new TermResult { Id = 2, Text = "paper tray" },
                new TermResult { Id = 3, Text = "toner cartridge" },
                new TermResult { Id = 4, Text = "zebra" },
                null,
            };

            var found = await Searcher.SearchAsync("Load the paper tray of the printr", terms);

            Assert.Equal(new[] { 2, 1, 3 }, found.Select(t => t.Id));
            Assert.Equal(new[] { 100, 85, 60 }, found.Select(t => t.Score));
            Assert.Empty(await Searcher.SearchAsync("  ", terms));
        }

        [Fact]
        public void Fuzzy_score_follows_the_rules_of_each_script()
        {
            Assert.Equal(100, SQLScoring.CalculateFuzzyScoreUniversal(" Printer", "printer", ScriptType.Latin));
            Assert.Equal(0, SQLScoring.CalculateFuzzyScoreUniversal("", "printer", ScriptType.Latin));
            // a look-alike vowel costs half a letter: "colour" to "culour" is one 0.5 swap, rounded to 0.
            Assert.Equal(100, SQLScoring.CalculateFuzzyScoreUniversal("colour", "culour", ScriptType.Latin));
            Assert.Equal(83, SQLScoring.CalculateFuzzyScoreUniversal("colour", "colouz", ScriptType.Latin));
            // CJK: same-position characters weigh 3, shared ones 1, over twice the longer length.
            Assert.Equal(50, SQLScoring.CalculateFuzzyScoreUniversal("打印机", "机打印", ScriptType.CJK));
            // Arabic diacritics do not count against a match.
            Assert.Equal(100, SQLScoring.CalculateFuzzyScoreUniversal("كَتَبَ", "كتب", ScriptType.Arabic));
        }
    }
}
