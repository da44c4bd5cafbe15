/*
 * Base for login validators: subclasses implement Validate and set ErrorMessage, which callers
 * read but cannot set.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common.UI.Utils
{
    public abstract class LoginValidationService<T> : ILoginValidationService<T>
    {
        public string ErrorMessage { get; protected set; }

        public bool Persist { get; set; }

        public abstract bool Validate(T loginArg);
    }
}
