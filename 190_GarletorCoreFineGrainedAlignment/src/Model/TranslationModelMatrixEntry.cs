/*
 * One matrix cell: a value for a source key and target key pair.
 */
namespace Garletor.Core.FineGrainedAlignment.Model
{
    public class TranslationModelMatrixEntry
    {
        public int SourceKey { get; set; }

        public int TargetKey { get; set; }

        public double Value { get; set; }
    }
}
