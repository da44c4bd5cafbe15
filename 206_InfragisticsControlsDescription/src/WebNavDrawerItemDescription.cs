/*
 * Describes a navigation drawer item with disabled and active flags and with icon and content
 * collections. Each setter stores the value and then calls MarkDirty with the C# property name.
 */
using System;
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
public class WebNavDrawerItemDescription: Description {
    private Boolean _disabled;
private Boolean _active;
/// <summary>
/// Icon and Content arrays are kept by reference; changing their elements does not call MarkDirty.
/// </summary>
private object[] _icon;
private object[] _content;
public virtual string Type {
get {return "WebNavDrawerItem";}
 }
public WebNavDrawerItemDescription() : base() {
 }
[ClientName("disabled")]
public bool Disabled {
get {
return this._disabled;
}
set {
this._disabled = value;    MarkDirty("Disabled");
 }
}
[ClientName("active")]
public bool Active {
get {
return this._active;
}
set {
this._active = value;    MarkDirty("Active");
 }
}
[ClientName("icon")]
public object[] Icon {
get {
return this._icon;
}
set {
this._icon = value;    MarkDirty("Icon");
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
}
