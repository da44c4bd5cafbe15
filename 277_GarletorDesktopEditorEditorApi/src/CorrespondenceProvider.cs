/*
 * Declares a delegate that takes a target row number and returns an integer.
 */
namespace Garletor.DesktopEditor.EditorApi
{
    public delegate int CorrespondenceProvider(int targetRowNumber);
}
