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
    public class user_type
    {
        private string idField;
        private string first_nameField;
        private string last_nameField;
        private string emailField;
        private string timezone_idField;
        private string api_keyField;
        private string activeField;
        private string confirmedField;
        private package_type packageField;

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

        public string first_name
        {
            get
            {

                return first_nameField;


            }
            set
            {

                first_nameField = value;


            }
        }

        public string last_name
        {
            get
            {

                return last_nameField;


            }
            set
            {

                last_nameField = value;


            }
        }

        public string email
        {
            get
            {

                return emailField;


            }
            set
            {

                emailField = value;


            }
        }


        public string timezone_id
        {
            get
            {

                return timezone_idField;


            }
            set
            {

                timezone_idField = value;


            }
        }

        public string api_key
        {
            get
            {

                return api_keyField;


            }
            set
            {

                api_keyField = value;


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

        public string confirmed
        {
            get
            {

                return confirmedField;


            }
            set
            {

                confirmedField = value;


            }
        }

        public package_type package
        {
            get
            {

                return packageField;


            }
            set
            {

                packageField = value;


            }
        }


    }
}
