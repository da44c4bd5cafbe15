/*
 * A searchable term with its identifier, its text and the match score a search writes into it.
 */
namespace OpenAI.TerminologyScoreCalculator.Models
{
    public class TermResult
    {
        public int Id { get; set; }
        public string Text { get; set; }
        public int Score { get; set; }
    }
}
