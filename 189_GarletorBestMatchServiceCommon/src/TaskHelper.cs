/*
 * Declares a public class with no fields, properties or methods.
 */
namespace Garletor.BestMatchService.Common
{
    public class TaskHelper
    {
    }
}
