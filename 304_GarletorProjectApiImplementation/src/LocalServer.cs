/*
 * Server whose login identifies the user from the current Windows account. Login builds or
 * refreshes that account's user record, stores it as the current user, and then runs the base
 * login. Construction goes entirely through the base, which loads the server's XML file.
 */
#region Using Directives

using System;
using System.Xml;

#endregion

namespace Garletor.ProjectApi.Implementation
{
    public class LocalServer : Server, ILocalServer
    {
        #region Constructors
        internal LocalServer(Application application, Garletor.ProjectApi.Implementation.Xml.ServerListItem xmlServerListItem, Factory factory)
            : base(application, xmlServerListItem, factory) { }

        public override void Login(Credential credential)
        {
            // This runs before base.Login, so CurrentUser already has a record when IsLoggedIn
            // becomes true. The credential plays no part in choosing the user.
            CurrentXmlUser = CreateCurrentWindowsUser();

            base.Login(credential);
        }

        #endregion

        #region User management

        public override IUser[] FreelanceUsers
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public override IUser GetUserByLoginName(String loginName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override IUser[] Users
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }
        #endregion
    }
}
