/*
 * Describes a list item as five content slots, each an object[] set on its own, and registers the
 * type under "WebListItem". Every setter stores the array and calls MarkDirty with the slot's
 * property name, so unset slots stay null and unmarked. The metadata class declares all five slots
 * with the same ContentChildCollection type string. It follows the same sequence as the other
 * description types here: build lazily, check, mark, then register.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Infragistics.Framework;
using System.ComponentModel.Design;
using System.Windows;
using System.Windows.Media.Effects;
using Infragistics.Controls.Menus;
using Infragistics.Shared;
using System.ComponentModel.Design.Serialization;
using Infragistics.Controls.Editors;
using Infragistics.Controls.Editors.Primitives;
using System.Collections.Generic;
using System.ComponentModel;

namespace Infragistics.Controls.Description {
    [DontHideAttribute]
[DontObfuscateAttribute]
public class WebListItemDescription: Description {
    /// <summary>
    /// Slots are stored as given, so replacing elements inside an assigned array does not mark the
    /// property dirty.
    /// </summary>
    private object[] _start;
private object[] _title;
private object[] _subtitle;
private object[] _content;
private object[] _end;
public virtual string Type {
get {return "WebListItem";}
 }
public WebListItemDescription() : base() {
 }
[ClientName("start")]
public object[] Start {
get {
return this._start;
}
set {
this._start = value;    MarkDirty("Start");
 }
}
[ClientName("title")]
public object[] Title {
get {
return this._title;
}
set {
this._title = value;    MarkDirty("Title");
 }
}
[ClientName("subtitle")]
public object[] Subtitle {
get {
return this._subtitle;
}
set {
this._subtitle = value;    MarkDirty("Subtitle");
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
[ClientName("end")]
public object[] End {
get {
return this._end;
}
set {
this._end = value;    MarkDirty("End");
 }
}
 }
/// <summary>
/// Holds one static dictionary shared by all contexts; it is filled on the first EnsureMetadata
/// call and reused after that.
/// </summary>
public class WebListItemDescriptionMetadata {
    private static Dictionary<string, string> _metadata;
private static void EnsureMetadata(TypeDescriptionContext context) 
{
if (_metadata == null) 
{
_metadata = new Dictionary<string, string>();
FillMetadata(_metadata);
}
if (context.HasMetadata(_metadata))
{
return;
}
context.MarkSeen(_metadata);
 }
internal static void FillMetadata(Dictionary<string, string> metadata)
 {
metadata[@"__qualifiedNameTS"] = @"String:ListItem";
metadata[@"Start"] = @"Collection:object:ContentChildCollection:Object";
metadata[@"Title"] = @"Collection:object:ContentChildCollection:Object";
metadata[@"Subtitle"] = @"Collection:object:ContentChildCollection:Object";
metadata[@"Content"] = @"Collection:object:ContentChildCollection:Object";
metadata[@"End"] = @"Collection:object:ContentChildCollection:Object";
 }
public static void Register(TypeDescriptionContext context) {
EnsureMetadata(context);
context.RegisterDescriptionConstructor(@"WebListItem", () =>  { return new WebListItemDescription(); } );

context.Register(@"WebListItem", _metadata);
 }
}


}
