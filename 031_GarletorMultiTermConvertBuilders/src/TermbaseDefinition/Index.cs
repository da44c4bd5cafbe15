/*
 * Represents one index with label, renamed label, locale, descriptive fields and terms. The entry
 * builder groups its terms by the stripped label, and the definition builder lists it under
 * Languages with its locale in upper case.
 */
using System;

using Garletor.MultiTerm.Convert.Utility;

namespace Garletor.MultiTerm.Convert.Builders.TermbaseDefinition
{
    public class Index
    {
        private string label;
        private string renamedLabel;
        private string locale;
        private DescriptiveFields fields;
        private Terms terms;

        /// <summary>
        /// Default constructor
        /// </summary>
        public Index()
        {
            label = "";
            renamedLabel = "";
            locale = "";
            fields = new DescriptiveFields();
            terms= new Terms();
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        public Index(Index index)
        {
            // Labels are trimmed here and in the label constructor, but not by the Label and
            // RenamedLabel setters.
            label = index.label.Trim();
            renamedLabel = index.renamedLabel.Trim();
            locale = index.locale;
            // Fields are deep-copied; the terms get a new Terms collection built from the
            // source's.
            fields = new DescriptiveFields(index.Fields);
            terms= new Terms(index.Terms);
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="label">Name</param>
        /// <param name="locale">locale language</param>
        public Index(string label, string locale)
        {
            // label must not be null, since Trim is called on it.
            this.label = label.Trim();
            this.renamedLabel = label.Trim();
            this.locale = locale;
            fields = new DescriptiveFields();
            terms= new Terms();
        }

        public void Save(DataHelper dataHelper)
        {
            // Only labels and locale are persisted; fields and terms are neither saved nor loaded.
            dataHelper.SetProperty("label", label);
            dataHelper.SetProperty("renamedLabel", renamedLabel);
            dataHelper.SetProperty("locale", locale);            
        }

        public void Load(DataHelper dataHelper)
        {
            dataHelper.GetProperty("label", out label);
            dataHelper.GetProperty("renamedLabel", out renamedLabel);
            dataHelper.GetProperty("locale", out locale);            
        }

        public string Label
        {
            get
            {
                return (label);
            }

            set
            {
                // Setting Label also resets RenamedLabel.
                label = value;
                renamedLabel = value;
            }
        }

        public string RenamedLabel
        {
            get
            {
                return(renamedLabel);
            }

            set
            {
                renamedLabel = value;                
            }
        }
        /// <summary>
        /// Locale is stored as given; both builders upper-case it when writing.
        /// </summary>
        public string Locale
        {
            get
            {
                return (locale);
            }
            set
            {
                locale = value;
            }
        }
        public DescriptiveFields Fields
        {
            get
            {
                return fields;
            }
            set
            {
                fields = value;
            }
        }
        public Terms Terms
        {

            get
            {
                return terms;
            }
            set
            {
                terms = value;
            }
        }     
    }
}
