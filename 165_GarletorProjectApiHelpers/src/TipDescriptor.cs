using System;
using System.Text;
using Garletor.Core.Globalization;
using System.Timers;
using Garletor.ProjectApi;

namespace Garletor.ProjectApi.Helpers
{
    public class TipDescriptor
    {
        private const string TIP_GUID = "{1FFE9D1B-0657-44D2-BF1A-86734F3A3BBC}";

        /// <summary>
        /// Returns the formatted descriptor used to extract language specific tips.
        /// </summary>
        /// <param name="project">The project to use to build the descriptor for.</param>
        /// <param name="multipleTermbases">Whether to support tips from multiple termbases.</param>
        /// <returns>The tip descriptor.</returns>
        public static string CreateTipDescriptor(IProject project, Language targetLanguage, bool multipleTermbases)
        {
            string descriptorFormat = "<Version=1><Guid={0}><TipId=MultiTerm 7><SEARCHMETHOD=3><MATCHINDEXES=1><COUNT={1}><DEFAULT=1>";

            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format(descriptorFormat, TIP_GUID, project.Termbases.Length));

            // get indexes
            string sourceIndex = project.MasterTermbaseIndexes[project.SourceLanguage];
            string targetIndex = project.MasterTermbaseIndexes[targetLanguage];

            AddTermbaseToTipDescriptor(sb, 1, project.MasterTermbase, sourceIndex, targetIndex);

            if (multipleTermbases)
            {
                int next = 2;
                foreach (ITermbase termbase in project.Termbases)
                {
                    if (termbase.Name != project.MasterTermbase.Name || termbase.Server.IsRemote != project.MasterTermbase.Server.IsRemote ||
                        (termbase.Server.IsRemote && project.MasterTermbase.Server.IsRemote && termbase.Server.DefaultProfile.Server != project.MasterTermbase.Server.DefaultProfile.Server))
                    {
                        AddTermbaseToTipDescriptor(sb, next++, termbase, "", "");
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns the formatted descriptor used to extract language specific tips.
        /// </summary>
        /// <param name="project">The project to use to build the descriptor for.</param>
        /// <returns>The tip descriptor.</returns>
        public static string CreateTipDescriptor(IProject project, Language targetLanguage)
        {
            // default to true as we don't have this info at this time
            return CreateTipDescriptor(project, targetLanguage, true);
        }

        /// <summary>
        /// Returns the formatted descriptor used to extract language specific tips.
        /// </summary>
        /// <param name="translatableFile">The file to use to build the descriptor for.</param>
        /// <returns>The tip descriptor.</returns>
        public static string CreateTipDescriptor(ITranslatableFile translatableFile)
        {
            return CreateTipDescriptor(translatableFile.Project, translatableFile.Language);
        }

        // Private methods
        private static void AddTermbaseToTipDescriptor(StringBuilder sb, int index, ITermbase termbase, string sourceIndex, string targetIndex)
        {
            string descriptorFormat = "<LOC{0}={8}><UID{0}={1}><PWD{0}={2}><DB{0}={3}><SRC{0}={4}><TRG{0}={5}><SRV{0}={6}><COMM{0}={7}><ACTIVEFILTER{0}=>";
            string username = "";
            string password = "";

            // get the credentials for the current termbase
            if (termbase.Server.IsRemote)
            {
                Credential userCredentials = termbase.Server.Credentials;
                username = userCredentials.Username;
                password = userCredentials.Password;
            }

            sb.Append(string.Format(descriptorFormat,
                index, 
                username,                                       // user name (valid if using MTS authentication and single sign on)
                SafeEncrypt(password),                          // password
                termbase.Name,                                  // termbase
                sourceIndex, targetIndex,                       // source and target indexes (only used for master termbase)
                termbase.Server.IsRemote ? termbase.Server.DefaultProfile.Server : "",  // server
                termbase.Server.IsRemote ?
                    termbase.Server.DefaultProfile.Type == ServerType.RemoteWithSoap ? "SOAP" : "DCOM" : "", // comm protocol
                termbase.Server.IsRemote ? "(remote)" : "(local)" // local or remote
                ));
        }

        /// <summary>
        /// Returns the encrypted tip descriptor string.
		/// Note:	You should not be using this method directly as you will
		///			need to know many TW Internal details in order to populate
		///			the values correctly.
        /// </summary>
        /// <param name="server">The server to use. If local then use (local)</param>
        /// <param name="termbase">The termbase.</param>
        /// <param name="sourceIndex">The source index. Only used for master termbase.</param>
        /// <param name="targetIndex">The target index. Only used for master termbase.</param>
        /// <param name="username">The username.</param>
        /// <param name="password">The password. Will also be encrypted using a custom method to prevent string matching.</param>
        /// <param name="encryptPassword">Whether to encrypt the password or not</param>
        /// <returns>An encrypted TermbaseDescriptor string that can be used with TermbaseBrowser.</returns>
        protected static string GetTipDescriptor(string server, string termbase, string sourceIndex, string targetIndex, string username, string password, bool encryptPassword)
        {
            string finalPassword = SafeEncrypt(password);

            string descriptorFormat = "<Version=1><Guid={0}><LOC=(remote)><UID={1}><PWD={2}><DB={3}><SRC={4}><TRG={5}><SRV={6}><COMM=>";

            string rcode = string.Format(descriptorFormat, TIP_GUID, username, finalPassword, termbase, sourceIndex, targetIndex, server.ToUpper());

            return rcode;
        }

        /// <summary>
        /// Takes a string and encrypts it using a protection method that stops
        /// reverse engineering of the string.
        /// </summary>
        /// <param name="password">The password.</param>
        /// <returns>The password in a safe encrypted format.</returns>
        protected static string SafeEncrypt(string password)
        {
            byte[] data = Encoding.Unicode.GetBytes(Crypt(password));

            string hexValues = "0123456789ABCDEF";

            string result = string.Empty;

            for (int i = 0; i < data.Length; i++)
            {
                result += hexValues[data[i] / 16];
                result += hexValues[data[i] % 16];
            }

            // Add termination information
            result += "0000";

            return result;
        }

        /// <summary>Scramble a string.</summary>
        /// <param name="s">The string to scramble.</param>
        /// <returns>The scrambled string.</returns>
        protected static string Crypt(string s)
        {
            char[] ret = new char[s.Length];
            char[] arrS = s.ToCharArray();

            for (int i = 0; i < arrS.Length; i++)
            {
                if (i % 2 != 0)
                {
                    ret[i] = (char)~arrS[i];
                }
                else
                {
                    ret[i] = (char)(arrS[i] ^ 747);
                }
            }

            return new string(ret);
        }
    }
}
