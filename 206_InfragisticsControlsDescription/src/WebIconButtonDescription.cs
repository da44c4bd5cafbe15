/*
 * Describes an icon button as a property bag and registers its type metadata with a
 * TypeDescriptionContext. WebIconButtonDescription extends the button base description with four
 * properties. Each setter stores the value and then calls MarkDirty with the C# property name,
 * while ClientName supplies the lowercase client name. WebIconButtonDescriptionMetadata builds one
 * static dictionary on first use, putting the base button entries under this type's entries.
 * Register then gives the context both a factory for new descriptions and that dictionary, under
 * the same "WebIconButton" key.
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
public class WebIconButtonDescription: WebButtonBaseDescription {
    private string _name;
private string _collection;
private Boolean _mirrored;
private string _variant;
/// <summary>
/// Returns the same key that Register uses for the factory and the metadata, so a description
/// instance and its registered type match by name.
/// </summary>
public override string Type {
get {return "WebIconButton";}
 }
public WebIconButtonDescription() : base() {
 }
[ClientName("name")]
public string Name {
get {
return this._name;
}
set {
this._name = value;    MarkDirty("Name");
 }
}
[ClientName("collection")]
public string Collection {
get {
return this._collection;
}
set {
this._collection = value;    MarkDirty("Collection");
 }
}
[ClientName("mirrored")]
public bool Mirrored {
get {
return this._mirrored;
}
set {
this._mirrored = value;    MarkDirty("Mirrored");
 }
}
[ClientName("variant")]
public string Variant {
get {
return this._variant;
}
set {
this._variant = value;    MarkDirty("Variant");
 }
}
 }
public class WebIconButtonDescriptionMetadata {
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
// Base entries are written first; the indexer overwrites, so if the base sets a key that is set
// again below, this type's value wins.
WebButtonBaseDescriptionMetadata.FillMetadata(metadata);
metadata[@"__qualifiedNameTS"] = @"String:IconButton";
metadata[@"Name"] = @"String";
metadata[@"Collection"] = @"String";
metadata[@"Mirrored"] = @"Boolean";
metadata[@"Variant"] = @"ExportedType:string:IconButtonVariant";
metadata[@"Variant@names"] = @"Flat;Contained;Outlined";
 }
public static void Register(TypeDescriptionContext context) {
EnsureMetadata(context);
context.RegisterDescriptionConstructor(@"WebIconButton", () =>  { return new WebIconButtonDescription(); } );

context.Register(@"WebIconButton", _metadata);
 }
}


}
