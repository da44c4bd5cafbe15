/*
 * Describes a list with a size setting and a content collection, and registers its metadata under
 * "WebList". Each setter stores the value and calls MarkDirty with the property name. The metadata
 * class fills a static dictionary on first use. Register adds a factory and that dictionary to the
 * context whether or not EnsureMetadata returned early.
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
public class WebListDescription: Description {
    private string _size;
/// <summary>
/// The content array is stored as assigned; only a new assignment calls MarkDirty.
/// </summary>
private object[] _content;
public virtual string Type {
get {return "WebList";}
 }
public WebListDescription() : base() {
 }
[ClientName("size")]
public string Size {
get {
return this._size;
}
set {
this._size = value;    MarkDirty("Size");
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
 }
public class WebListDescriptionMetadata {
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
metadata[@"__qualifiedNameTS"] = @"String:List";
// Size is exported as a string type; its allowed names follow in the Size@names key, three values
// separated by semicolons.
metadata[@"Size"] = @"ExportedType:string:SizableComponentSize";
metadata[@"Size@names"] = @"Large;Small;Medium";
metadata[@"Content"] = @"Collection:object:ContentChildCollection:Object";
 }
public static void Register(TypeDescriptionContext context) {
EnsureMetadata(context);
context.RegisterDescriptionConstructor(@"WebList", () =>  { return new WebListDescription(); } );

context.Register(@"WebList", _metadata);
 }
}


}
