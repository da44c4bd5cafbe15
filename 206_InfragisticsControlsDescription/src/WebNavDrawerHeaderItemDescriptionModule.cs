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
using System.ComponentModel;
using Infragistics.Controls.Description;



namespace Infragistics.Controls.Description {
    /// <summary>
/// Description module for WebNavDrawerHeaderItemDescription
/// </summary>
[DontObfuscateAttribute]
public class WebNavDrawerHeaderItemDescriptionModule{
/// <summary>
/// Registers type metadata provided in this module for use in the infragistics {platform} library
/// </summary>
/// <param name="context">A {platform}Context</param>
public static void Register(TypeDescriptionContext context) {
// Registers only the header item metadata and factory.
WebNavDrawerHeaderItemDescriptionMetadata.Register(context);
 }
}


}
