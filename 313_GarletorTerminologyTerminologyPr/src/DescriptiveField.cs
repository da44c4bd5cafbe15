/*
 * Describes one descriptive field of a termbase: its label, type, level and pick-list values, plus
 * the Mandatory, Multiple and ShowInUI flags.
 */
using System;
using System.Collections.Generic;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class DescriptiveField
    {
        public IList<string> PickListValues { get; set; }

        public bool Mandatory { get; set; }

        public string Label { get; set; }

        public bool Multiple { get; set; }

        public FieldType Type { get; set; }

        public FieldLevel Level { get; set; }

        public bool ShowInUI { get; set; }
    }
}
