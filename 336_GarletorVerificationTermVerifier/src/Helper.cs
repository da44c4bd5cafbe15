/*
 * Fills a combo box with three severity labels in error, warning, note order, and maps an integer
 * index back to the matching ErrorLevel.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.Verification.TermVerifier
{
    internal class Helper
    {
        public static void SetItems(ComboBox combo)
        {
            combo.Items.Add(StringResources.S_Error);
            combo.Items.Add(StringResources.S_Warning);
            combo.Items.Add(StringResources.S_Note);
        }

        /// <summary>
        /// Indices 0 to 2 follow the combo item order and 3 gives Unspecified; any other value,
        /// such as -1 or 4, falls back to Error.
        /// </summary>
        public static ErrorLevel GetSeverity(Int32 sev)
        {
            switch (sev)
            {
                case 0:
                    return ErrorLevel.Error;
                case 1:
                    return ErrorLevel.Warning;
                case 2:
                    return ErrorLevel.Note;
                case 3:
                    return ErrorLevel.Unspecified;
            }

            return ErrorLevel.Error;
        }
    }
}
