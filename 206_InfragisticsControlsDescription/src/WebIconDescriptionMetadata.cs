/*
 * Registers type metadata for an icon description. FillMetadata fills a static dictionary once,
 * the first time EnsureMetadata finds it null. EnsureMetadata then returns early if the context
 * already reports having that dictionary, and otherwise marks it seen. Register always goes on to
 * add a WebIconDescription factory and the dictionary under the key "WebIcon".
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
    public class WebIconDescriptionMetadata {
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
metadata[@"__qualifiedNameTS"] = @"String:Icon";
// IconName's type string carries a (wc:Name) prefix ahead of String, unlike the plain String used
// for Collection below.
metadata[@"IconName"] = @"(wc:Name)String";
metadata[@"Collection"] = @"String";
metadata[@"Mirrored"] = @"Boolean";
metadata[@"Size"] = @"ExportedType:string:SizableComponentSize";
metadata[@"Size@names"] = @"Large;Small;Medium";
 }
public static void Register(TypeDescriptionContext context) {
EnsureMetadata(context);
context.RegisterDescriptionConstructor(@"WebIcon", () =>  { return new WebIconDescription(); } );

context.Register(@"WebIcon", _metadata);
 }
}


}
