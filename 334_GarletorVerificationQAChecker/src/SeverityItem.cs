/*
 * Pairs a severity's display text with a numeric error value.
 */
namespace Garletor.Verification.QAChecker
{
    public class SeverityItem
    {
        public string SeverityText { get; set; }
        public int ErrorNumber { get; set; }
    }
}
