/*
 * Describes a navigation drawer: a position, an open flag, two content collections and four event
 * references, plus the metadata registration for them. Setters store values and call MarkDirty
 * with the C# property name, including the Ref suffix for event properties.
 * WebNavDrawerDescriptionMetadata builds its dictionary once. On a context that has not seen the
 * dictionary, it also registers the void event-argument metadata. Register then adds the factory
 * and dictionary under "WebNavDrawer".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows;
using System.Windows.Media.Effects;
using Infragistics.Controls.Menus;
using Infragistics.Shared;
using System.ComponentModel.Design.Serialization;
using System.Runtime.CompilerServices;
using Infragistics.Controls.Editors;
using Infragistics.Controls.Editors.Primitives;
using System.ComponentModel;

namespace Infragistics.Controls.Description {
    [DontHideAttribute]
[DontObfuscateAttribute]
public class WebNavDrawerDescription: Description {
    private string _position;
/// <summary>
/// Open defaults to false until set; because false is also a valid assignment, only the MarkDirty
/// call records that it was set.
/// </summary>
private Boolean _open;
private object[] _content;
private object[] _mini;
private string _opening;
private string _opened;
private string _closing;
private string _closed;
public virtual string Type {
get {return "WebNavDrawer";}
 }
public WebNavDrawerDescription() : base() {
 }
[ClientName("position")]
public string Position {
get {
return this._position;
}
set {
this._position = value;    MarkDirty("Position");
 }
}
[ClientName("open")]
public bool Open {
get {
return this._open;
}
set {
this._open = value;    MarkDirty("Open");
 }
}
[ClientName("content")]
public object[] Content {
get {
return this._content;
}
set {
this._content = value;    MarkDirty("Content");
 }
}
[ClientName("mini")]
public object[] Mini {
get {
return this._mini;
}
set {
this._mini = value;    MarkDirty("Mini");
 }
}
/// <summary>
/// The four Ref properties are NativeProperty strings; their metadata entries use EventRef::
/// followed by the lowercase event name, such as opening.
/// </summary>
[NativeProperty]
[ClientName("openingRef")]
public string OpeningRef {
get {
return this._opening;
}
set {
this._opening = value;    MarkDirty("OpeningRef");
 }
}
[NativeProperty]
[ClientName("openedRef")]
public string OpenedRef {
get {
return this._opened;
}
set {
this._opened = value;    MarkDirty("OpenedRef");
 }
}
[NativeProperty]
[ClientName("closingRef")]
public string ClosingRef {
get {
return this._closing;
}
set {
this._closing = value;    MarkDirty("ClosingRef");
 }
}
[NativeProperty]
[ClientName("closedRef")]
public string ClosedRef {
get {
return this._closed;
}
set {
this._closed = value;    MarkDirty("ClosedRef");
 }
}
 }
public class WebNavDrawerDescriptionMetadata {
    private static Dictionary<string, string> _metadata;
private static void EnsureMetadata(TypeDescriptionContext context) 
{
if (_metadata == null) 
{
_metadata = new Dictionary<string, string>();
FillMetadata(_metadata);
}
// An early return here skips both MarkSeen and the VoidEventArgs registration, leaving Register to
// add only this type's factory and dictionary.
if (context.HasMetadata(_metadata))
{
return;
}
context.MarkSeen(_metadata);
VoidEventArgsDescriptionMetadata.Register(context);
 }
internal static void FillMetadata(Dictionary<string, string> metadata)
 {
metadata[@"__qualifiedNameTS"] = @"String:NavDrawer";
// Position is an exported string type, with four allowed names listed in the Position@names key.
metadata[@"Position"] = @"ExportedType:string:NavDrawerPosition";
metadata[@"Position@names"] = @"Start;End;Top;Bottom";
metadata[@"Open"] = @"Boolean";
metadata[@"Content"] = @"Collection:object:ContentChildCollection:Object";
metadata[@"Mini"] = @"Collection:object:ContentChildCollection:Object";
metadata[@"OpeningRef"] = @"EventRef::opening";
metadata[@"OpenedRef"] = @"EventRef::opened";
metadata[@"ClosingRef"] = @"EventRef::closing";
metadata[@"ClosedRef"] = @"EventRef::closed";
 }
public static void Register(TypeDescriptionContext context) {
EnsureMetadata(context);
context.RegisterDescriptionConstructor(@"WebNavDrawer", () =>  { return new WebNavDrawerDescription(); } );

context.Register(@"WebNavDrawer", _metadata);
 }
}


}
