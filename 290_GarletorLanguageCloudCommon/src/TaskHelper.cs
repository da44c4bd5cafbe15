namespace Garletor.LanguageCloud.Common
{
    /// <summary>
    /// No members.
    /// </summary>
    public class TaskHelper
    {
    }
}
