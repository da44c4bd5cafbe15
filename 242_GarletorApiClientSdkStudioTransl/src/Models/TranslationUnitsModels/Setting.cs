/*
 * Write options for adding or updating translation units. With no JSON attributes, property names
 * and null handling follow the serializer's settings.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationUnitsModels
{
    /// <summary>
    /// How translation units are written to a translation memory.
    /// </summary>
    public class Setting
    {
        public bool AcronymsAutoSubstitution { get; set; }

        public bool CheckMatchingSublanguages { get; set; }

        public string[] ConfirmationLevels { get; set; }

        /// <summary>
        /// The modes are plain strings, so a misspelt value still compiles and is only caught, if
        /// at all, by the service.
        /// </summary>
        public string ExistingFieldsUpdateMode { get; set; }

        public string ExistingTUsUpdateMode { get; set; }

        public string NewFieldsBehaviour { get; set; }

        public bool ImportAsPlainText { get; set; }

        public ICollection<Field> FieldValues { get; set; }

        public int MinimumAlignmentQuality { get; set; }

        public string TuProcessingMode { get; set; }

        /// <summary>
        /// Arrays may be null, but value types such as MinimumAlignmentQuality and the bools always
        /// hold a value, so an unset int is 0.
        /// </summary>
        public bool[] Mask { get; set; }

        public Propagation Propagation { get; set; }
    }
}
