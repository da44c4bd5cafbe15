/*
 * Describes a navigation bar with start, content and end collections, and registers its metadata
 * under "WebNavbar". Each setter stores the assigned array and calls MarkDirty with the property
 * name. The metadata class fills its static dictionary once. EnsureMetadata returns early when the
 * context already has the dictionary and otherwise marks it seen. Register runs after that check
 * either way and adds the factory and the dictionary.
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
public class WebNavbarDescription: Description {
    private object[] _start;
private object[] _content;
private object[] _end;
public virtual string Type {
get {return "WebNavbar";}
 }
public WebNavbarDescription() : base() {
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
/// All three collection properties share the ContentChildCollection type string, so the dictionary
/// has four entries including __qualifiedNameTS.
/// </summary>
public class WebNavbarDescriptionMetadata {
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
metadata[@"__qualifiedNameTS"] = @"String:Navbar";
metadata[@"Start"] = @"Collection:object:ContentChildCollection:Object";
metadata[@"Content"] = @"Collection:object:ContentChildCollection:Object";
metadata[@"End"] = @"Collection:object:ContentChildCollection:Object";
 }
public static void Register(TypeDescriptionContext context) {
EnsureMetadata(context);
context.RegisterDescriptionConstructor(@"WebNavbar", () =>  { return new WebNavbarDescription(); } );

context.Register(@"WebNavbar", _metadata);
 }
}


}
