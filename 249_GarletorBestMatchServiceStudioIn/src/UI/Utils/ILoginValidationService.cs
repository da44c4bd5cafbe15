/*
 * Checks a login argument of type T, exposing a failure message and a persist flag.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common.UI.Utils
{
    public interface ILoginValidationService<in T>
    {
        string ErrorMessage { get; }

        bool Persist { get; set; }

        bool Validate(T loginArg);
    }
}
