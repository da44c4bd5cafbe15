/*
 * Declares an empty event class with no fields and an empty parameterless constructor.
 */
namespace Garletor.Platform.Intefaces.Events
{
    public class OnBeforeStudioRestart
    {
        public OnBeforeStudioRestart()
        { }
    }
}
