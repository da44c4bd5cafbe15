// Opaque native types of the editor engine (C++/CLI): the engine itself is not in the source, so these are
// declared only so that 276's own code, which passes them around by pointer, compiles.
// The engine's document tree: fields, iterators, ranges and the controls over them.
namespace Tree
{
    public struct AbstractFieldEvaluator { }
    public struct AbstractFieldManipulator { }
    public struct BookmarkField { }
    public struct ClipboardManager { }
    public struct CompositeCommandCaller { }
    public struct ContainerField { }
    public struct DocumentControl { }
    public struct FieldIterator { }
    public struct InputManager { }
    public struct PlaceholderField { }
    public struct StartEndField { }
    public struct TextField { }
    public struct TextPosition { }
    public struct TextRange { }
    public struct TreeField { }
}
