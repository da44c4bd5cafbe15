// Stand-in for Aspose.Diagram's Protection: the protection cells of a shape; LockTextEdit keeps its text from being edited.
namespace Aspose.Diagram
{
    public class Protection
    {
        public BoolValue LockTextEdit { get; } = new BoolValue(BOOL.Undefined);
    }
}
