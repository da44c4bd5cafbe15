/*
 * Describes a list header that holds a single content collection, and registers it under
 * "WebListHeader". Setting Content stores the array reference and calls MarkDirty("Content"). The
 * metadata dictionary is built once and the context is asked whether it has seen it; Register then
 * adds the factory and the dictionary.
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
public class WebListHeaderDescription: Description {
    private object[] _content;
/// <summary>
/// Returns the same key used in Register, which links instances to their registered factory and
/// metadata.
/// </summary>
public virtual string Type {
get {return "WebListHeader";}
 }
public WebListHeaderDescription() : base() {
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
public class WebListHeaderDescriptionMetadata {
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
metadata[@"__qualifiedNameTS"] = @"String:ListHeader";
metadata[@"Content"] = @"Collection:object:ContentChildCollection:Object";
 }
public static void Register(TypeDescriptionContext context) {
EnsureMetadata(context);
context.RegisterDescriptionConstructor(@"WebListHeader", () =>  { return new WebListHeaderDescription(); } );

context.Register(@"WebListHeader", _metadata);
 }
}


}
