// Opaque native types of the first filter framework's adapter (C++/CLI): the native halves of its content
// handlers, its parser and its progress reporter, and the slots that hold handles to managed objects. They are
// declared only so that the adapter's own code, which passes them around by pointer, compiles.

public struct IEventsToNativeContentHandler { }
public struct NativeContentHandlerToFilterFramework1Parser { }
public struct FilterFramework1WriterToNativeContentHandler { }
public struct SubTaskProgressReporter { }
public struct ph { }
public struct pi { }
public struct rx { }

namespace std
{
    public struct pc { }
}
