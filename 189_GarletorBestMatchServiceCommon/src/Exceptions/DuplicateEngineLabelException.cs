/*
 * LanguageCloudException with the fixed error code "duplicate"; the parameterless form leaves both
 * message texts empty.
 */
namespace Garletor.BestMatchService.Common.Exceptions
{
    public class DuplicateEngineLabelException : LanguageCloudException
    {
        public DuplicateEngineLabelException() : this(string.Empty, string.Empty)
        {
        }

        public DuplicateEngineLabelException(string errorMessage, string message) : base("duplicate", errorMessage, message)
        {
        }
    }
}
