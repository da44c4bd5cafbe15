/*
 * Sort orders; None is zero, so it is the enum's default value.
 */
namespace MideLix.ProjectManagement.UI.Helpers;

public enum SortingOptions
{
    None = 0,
    Alphabetically = 1,
    DueDate = 2,
    CreationDate = 3,
    WordCount = 4
}
