/*
 * String constants for shape-markup node and attribute names, left/right alignment values and
 * RTL/LTR direction style fragments, plus a list of form control type names.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common
{
    internal static class CommentShapeConstants
    {
        public const string ClientDataNode = "ClientData";
        public const string TextHAlignNode = "TextHAlign";
        public const string RightValue = "Right";
        public const string LeftValue = "Left";
        public const string StyleRtl = "direction:RTL";
        public const string StyleLtr = "direction:LTR";
        public const string ObjectTypeAttribute = "ObjectType";
        public const string TextBoxNode = "textbox";
        public const string Style = "style";
        public const string ShapeNode = "shape";

        /// <summary>
        /// Exposed as IReadOnlyCollection, so callers see no Add through this type. The list holds
        /// eleven names.
        /// </summary>
        public static readonly IReadOnlyCollection<string> FormControlsNames = new List<string>
        {
            "Button", "CheckBox", "Drop", "GroupBox", "Label", "List", "Radio", "Scroll", "Spin", "EditBox", "Dialog"
        };
    }
}
