/*
 * Outcome of an operation: a success flag and an error text.
 */
namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class OperationResult
    {
        public bool Success { get; set; }

        public string Error { get; set; }
    }
}
