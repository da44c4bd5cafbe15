/*
 * Keeps a table from stroke style IDs to the aliases registered for them and turns known aliases
 * into display labels such as "Thick - Thin". Styles must be registered with AddStrokeStyle before
 * GetStrokeStlyeById can resolve their IDs.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Inx.Formatting
{
    // this class is using to map a stroke style id to a stroke style defintion
    // see InDesign Scripting Dialog for list of "names" for stroke styles
    class StrokeStyleManager
    {
        /// <summary>
        /// Stroke style ID to registered alias; the first registration of an ID is kept.
        /// </summary>
        private Dictionary<string, string> strokeStyles = new Dictionary<string, string>();

        public string GetStrokeStlyeById(string strokeStyleID)
        {
            string strokeStyleAlias = null;
            // An ID that was never registered leaves the alias null, and a null ID makes
            // TryGetValue throw ArgumentNullException.
            strokeStyles.TryGetValue(strokeStyleID, out strokeStyleAlias);

            switch (strokeStyleAlias)
            {
                case "ThickThick":
                    return "Thick - Thick";
                case "Triple Stroke":
                    return "Triple";
                case "ThickThinThick":
                    return "Thick - Thin - Thick";
                case "ThinThickThin":
                    return "Thin - Thick - Thin";
                case "ThickThin":
                    return "Thick - Thin";
                case "ThinThick":
                    return "Thin - Thick";
                case "ThinThin":
                    return "Thin - Thin";
                case "Canned Dashed 3x2":
                    return "Dashed (3 and 2)";
                case "Canned Dashed 4x4":
                    return "Dashed (4 and 4)";
                case "Canned Dotted":
                    return "Dotted";
                // Unknown aliases pass through unchanged; a null alias from an unregistered ID
                // also ends here, so the method returns null.
                default:
                    return strokeStyleAlias;
            }
        }

        public void AddStrokeStyle(string strokeStyleID, string strokeStyleDescription)
        {
            // Later registrations of an existing ID are silently ignored rather than replacing the
            // entry or throwing.
            if (!strokeStyles.ContainsKey(strokeStyleID))
            {
                strokeStyles.Add(strokeStyleID, strokeStyleDescription);
            }
        }
    }
}
