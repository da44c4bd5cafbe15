using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
namespace Garletor.LanguagePlatform.BeGlobalCommunity.Data
{
    [XmlType(Namespace = "https://communityapi.translation-service.example/v1")]
    [GeneratedCode("xsd", "4.0.30319.1")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class package_type
    {
        private string idField;
        private string nameField;
        private string descriptionField;
        private string max_words_dailyField;
        private string max_words_lifetimeField;
        private string max_bytes_dailyField;
        private string max_bytes_lifetimeField;
        private string max_translations_dailyField;
        private string max_translations_lifetimeField;
        private string customField;

        private string activeField;

        public string id
        {
            get
            {

                return idField;

            }
            set
            {

                idField = value;

            }
        }

        public string name
        {
            get
            {

                return nameField;

            }
            set
            {

                nameField = value;

            }
        }

        public string description
        {
            get
            {

                return descriptionField;

            }
            set
            {

                descriptionField = value;

            }
        }

        public string max_words_daily
        {
            get
            {

                return max_words_dailyField;

            }
            set
            {

                max_words_dailyField = value;

            }
        }

        public string max_words_lifetime
        {
            get
            {

                return max_words_lifetimeField;

            }
            set
            {

                max_words_lifetimeField = value;

            }
        }

        public string max_bytes_daily
        {
            get
            {

                return max_bytes_dailyField;

            }
            set
            {

                max_bytes_dailyField = value;

            }
        }

        public string max_bytes_lifetime
        {
            get
            {

                return max_bytes_lifetimeField;

            }
            set
            {

                max_bytes_lifetimeField = value;

            }
        }

        public string max_translations_daily
        {
            get
            {

                return max_translations_dailyField;

            }
            set
            {

                max_translations_dailyField = value;

            }
        }

        public string max_translations_lifetime
        {
            get
            {

                return max_translations_lifetimeField;

            }
            set
            {

                max_translations_lifetimeField = value;

            }
        }

        public string custom
        {
            get
            {

                return customField;

            }
            set
            {

                customField = value;

            }
        }

        public string active
        {
            get
            {

                return activeField;

            }
            set
            {

                activeField = value;

            }
        }
    }
}
