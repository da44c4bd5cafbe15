/*
 * Describes a text input as a property bag of string, Boolean, double and content-collection
 * settings plus four event references, and registers the matching type metadata. Every setter
 * stores the value and then calls MarkDirty with the C# property name; ClientName supplies the
 * lowercase client name. WebInputDescriptionMetadata fills one static dictionary lazily. On a
 * context that does not yet report having it, EnsureMetadata also registers the value-changed and
 * void event-argument metadata. Register always adds the factory and the dictionary under
 * "WebInput".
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
public class WebInputDescription: Description {
    /// <summary>
    /// Unset fields keep their CLR defaults: null for strings and arrays, false for Booleans and 0
    /// for the doubles.
    /// </summary>
    private string _dir;
private string _displayType;
private string _inputmode;
private string _name;
private string _value;
private string _pattern;
private string _label;
private string _placeholder;
private Boolean _invalid;
private Boolean _outlined;
private Boolean _required;
private Boolean _disabled;
private Boolean _readonly;
/// <summary>
/// A length of 0 that was never set cannot be told apart from an explicit 0 by the field alone;
/// only the MarkDirty call records that a setter ran.
/// </summary>
private double _minlength;
private double _maxlength;
/// <summary>
/// Min and Max are strings, not numbers, and are declared as String in the metadata, so they hold
/// whatever text is assigned, without parsing.
/// </summary>
private string _min;
private string _max;
private double _step;
private Boolean _autofocus;
private string _autocomplete;
private string _size;
/// <summary>
/// The three content arrays are stored by reference; changing elements of an assigned array does
/// not call MarkDirty, only assigning a new array does.
/// </summary>
private object[] _prefix;
private object[] _suffix;
private object[] _helperText;
/// <summary>
/// Event backing fields drop the Ref suffix, but the setters mark the name with Ref, for example
/// FocusRef, which is also the metadata key.
/// </summary>
private string _inputOcurred;
private string _change;
private string _focus;
private string _blur;
/// <summary>
/// Returns the key used by WebInputDescriptionMetadata.Register, tying an instance to its
/// registered factory and metadata.
/// </summary>
public virtual string Type {
get {return "WebInput";}
 }
public WebInputDescription() : base() {
 }
[ClientName("dir")]
public string Dir {
get {
return this._dir;
}
set {
this._dir = value;    MarkDirty("Dir");
 }
}
/// <summary>
/// The ClientName here is displayType, and the metadata entry for this property adds a (wc:Type)
/// prefix ahead of its exported-type string.
/// </summary>
[ClientName("displayType")]
public string DisplayType {
get {
return this._displayType;
}
set {
this._displayType = value;    MarkDirty("DisplayType");
 }
}
[ClientName("inputmode")]
public string Inputmode {
get {
return this._inputmode;
}
set {
this._inputmode = value;    MarkDirty("Inputmode");
 }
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
[ClientName("value")]
public string Value {
get {
return this._value;
}
set {
this._value = value;    MarkDirty("Value");
 }
}
[ClientName("pattern")]
public string Pattern {
get {
return this._pattern;
}
set {
this._pattern = value;    MarkDirty("Pattern");
 }
}
[ClientName("label")]
public string Label {
get {
return this._label;
}
set {
this._label = value;    MarkDirty("Label");
 }
}
[ClientName("placeholder")]
public string Placeholder {
get {
return this._placeholder;
}
set {
this._placeholder = value;    MarkDirty("Placeholder");
 }
}
[ClientName("invalid")]
public bool Invalid {
get {
return this._invalid;
}
set {
this._invalid = value;    MarkDirty("Invalid");
 }
}
[ClientName("outlined")]
public bool Outlined {
get {
return this._outlined;
}
set {
this._outlined = value;    MarkDirty("Outlined");
 }
}
[ClientName("required")]
public bool Required {
get {
return this._required;
}
set {
this._required = value;    MarkDirty("Required");
 }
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
[ClientName("readonly")]
public bool Readonly {
get {
return this._readonly;
}
set {
this._readonly = value;    MarkDirty("Readonly");
 }
}
[ClientName("minlength")]
public double Minlength {
get {
return this._minlength;
}
set {
this._minlength = value;    MarkDirty("Minlength");
 }
}
[ClientName("maxlength")]
public double Maxlength {
get {
return this._maxlength;
}
set {
this._maxlength = value;    MarkDirty("Maxlength");
 }
}
[ClientName("min")]
public string Min {
get {
return this._min;
}
set {
this._min = value;    MarkDirty("Min");
 }
}
[ClientName("max")]
public string Max {
get {
return this._max;
}
set {
this._max = value;    MarkDirty("Max");
 }
}
[ClientName("step")]
public double Step {
get {
return this._step;
}
set {
this._step = value;    MarkDirty("Step");
 }
}
[ClientName("autofocus")]
public bool Autofocus {
get {
return this._autofocus;
}
set {
this._autofocus = value;    MarkDirty("Autofocus");
 }
}
[ClientName("autocomplete")]
public string Autocomplete {
get {
return this._autocomplete;
}
set {
this._autocomplete = value;    MarkDirty("Autocomplete");
 }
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
[ClientName("prefix")]
public object[] Prefix {
get {
return this._prefix;
}
set {
this._prefix = value;    MarkDirty("Prefix");
 }
}
[ClientName("suffix")]
public object[] Suffix {
get {
return this._suffix;
}
set {
this._suffix = value;    MarkDirty("Suffix");
 }
}
[ClientName("helperText")]
public object[] HelperText {
get {
return this._helperText;
}
set {
this._helperText = value;    MarkDirty("HelperText");
 }
}
/// <summary>
/// NativeProperty marks this property and the next three Ref properties. Each holds a string whose
/// metadata entry is EventRef:: followed by the event name, here inputOcurred.
/// </summary>
[NativeProperty]
[ClientName("inputOcurredRef")]
public string InputOcurredRef {
get {
return this._inputOcurred;
}
set {
this._inputOcurred = value;    MarkDirty("InputOcurredRef");
 }
}
[NativeProperty]
[ClientName("changeRef")]
public string ChangeRef {
get {
return this._change;
}
set {
this._change = value;    MarkDirty("ChangeRef");
 }
}
[NativeProperty]
[ClientName("focusRef")]
public string FocusRef {
get {
return this._focus;
}
set {
this._focus = value;    MarkDirty("FocusRef");
 }
}
[NativeProperty]
[ClientName("blurRef")]
public string BlurRef {
get {
return this._blur;
}
set {
this._blur = value;    MarkDirty("BlurRef");
 }
}
 }
public class WebInputDescriptionMetadata {
    private static Dictionary<string, string> _metadata;
private static void EnsureMetadata(TypeDescriptionContext context) 
{
if (_metadata == null) 
{
_metadata = new Dictionary<string, string>();
FillMetadata(_metadata);
}
// When the context already has this dictionary, the method returns before MarkSeen and before the
// event-argument registrations, so later calls that the context recognises skip them.
if (context.HasMetadata(_metadata))
{
return;
}
context.MarkSeen(_metadata);
// These registrations run only on the pass that reaches MarkSeen, after this type's dictionary has
// been marked.
WebComponentValueChangedEventArgsDescriptionMetadata.Register(context);
VoidEventArgsDescriptionMetadata.Register(context);
 }
internal static void FillMetadata(Dictionary<string, string> metadata)
 {
metadata[@"__qualifiedNameTS"] = @"String:Input";
// Each ExportedType entry is paired with an @names key that lists its allowed values separated by
// semicolons; Dir, for instance, gets three names.
metadata[@"Dir"] = @"ExportedType:string:InputDir";
metadata[@"Dir@names"] = @"Ltr;Rtl;Auto";
metadata[@"DisplayType"] = @"(wc:Type)ExportedType:string:InputType";
metadata[@"DisplayType@names"] = @"Number;Email;Password;Search;Tel;Text;Url";
metadata[@"Inputmode"] = @"ExportedType:string:InputInputmode";
metadata[@"Inputmode@names"] = @"Email;Search;Tel;Url;None;Txt;Decimal;Numeric";
metadata[@"Name"] = @"String";
metadata[@"Value"] = @"String";
metadata[@"Pattern"] = @"String";
metadata[@"Label"] = @"String";
metadata[@"Placeholder"] = @"String";
metadata[@"Invalid"] = @"Boolean";
metadata[@"Outlined"] = @"Boolean";
metadata[@"Required"] = @"Boolean";
metadata[@"Disabled"] = @"Boolean";
metadata[@"Readonly"] = @"Boolean";
metadata[@"Minlength"] = @"Number:double";
metadata[@"Maxlength"] = @"Number:double";
metadata[@"Min"] = @"String";
metadata[@"Max"] = @"String";
metadata[@"Step"] = @"Number:double";
metadata[@"Autofocus"] = @"Boolean";
metadata[@"Autocomplete"] = @"String";
metadata[@"Size"] = @"ExportedType:string:SizableComponentSize";
metadata[@"Size@names"] = @"Large;Small;Medium";
metadata[@"Prefix"] = @"Collection:object:ContentChildCollection:Object";
metadata[@"Suffix"] = @"Collection:object:ContentChildCollection:Object";
metadata[@"HelperText"] = @"Collection:object:ContentChildCollection:Object";
metadata[@"InputOcurredRef"] = @"EventRef::inputOcurred";
metadata[@"ChangeRef"] = @"EventRef::change";
metadata[@"FocusRef"] = @"EventRef::focus";
metadata[@"BlurRef"] = @"EventRef::blur";
 }
/// <summary>
/// Runs EnsureMetadata first, then registers the factory and dictionary even when EnsureMetadata
/// returned early, so every call still registers under WebInput.
/// </summary>
public static void Register(TypeDescriptionContext context) {
EnsureMetadata(context);
context.RegisterDescriptionConstructor(@"WebInput", () =>  { return new WebInputDescription(); } );

context.Register(@"WebInput", _metadata);
 }
}


}
