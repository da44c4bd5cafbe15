namespace Garletor.MultiTerm.Client.UI
{
    /// <summary>
    /// Class to hold constants used for other classes defined in this assembly
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Contains constants used to specify actiosn held in the layout file
        /// </summary>
        public class ActionConstants
        {
            /// <summary>
            /// Constant used to identify start edit action as defined in the layout file
            /// </summary>
            public const string EditStartAction = "MultiTerm.EditStartAction";
            /// <summary>
            /// Constant used to identify add copy action as defined in the layout file
            /// </summary>
            public const string EditAddCopyAction = "MultiTerm.EditAddCopyAction";
            /// <summary>
            /// Constant used to identify delete action as defined in the layout file
            /// </summary>
            public const string EditDeleteAction = "MultiTerm.EditDeleteAction";
        }

        /// <summary>
        /// A class to hold help topic identifiers
        /// </summary>
        public class HelpConstants
        {
            /// <summary>
            /// "Select Termbases..."
            /// </summary>
            public const string Termbase_OpenClose_Dialog = "MultiTerm_Select_Termbases";

            /// <summary>
            /// Catalogue load object dialog
            /// </summary>
            public const string Catalogue_LoadObject_Dialog = "MTLoad_Object_Type_from_File";

            /// <summary>
            /// Hit list settings dialog
            /// </summary>
            public const string HitListSettings_Dialog = "MultiTerm_Hitlist_Settings";

            /// <summary>
            /// Hit list settings fields dialog
            /// </summary>
            public const string HitListSettingsFields_Dialog = "MultiTerm_Field_Selection";

            /// <summary>
            /// Connect to MultiTerm Server
            /// </summary>
            public const string Connect_To_Multiterm_Server_Dialog = "MTConnect_to_MultiTerm_Server";

            /// <summary>
            /// Administrator "Import" dialog
            /// </summary>
            public const string Administrator_LoadObject_Dialog = "MTLoad_Object_Type_from_File";
            /// <summary>
            /// Administrator "Add User to Database" dialog
            /// </summary>
            public const string Administrator_AddUser_Dialog = "MTAdd_User";
            /// <summary>
            /// Administrator "Disconnect User(s) from Database" dialog
            /// </summary>
            public const string Administrator_DisconnectUsers_Dialog = "MTDisconnect_Users";
            /// <summary>
            /// Administrator "Add/Remove Access to Database" dialog
            /// </summary>
            public const string Administrator_EditRole_Dialog = "MTNew_or_Edit_Role";
            /// <summary>
            /// Administrator "Role(s)..." dialog
            /// </summary>
            public const string Administrator_EditUser_Dialog = "MTEdit_Role_Membership";
            /// <summary>
            /// Adminsitrator "Entry Classes" dialog
            /// </summary>
            public const string Administrator_EntryClass_Dialog = "MTCreate_Entry_Classes";
            /// <summary>
            /// Administrator "Report" dialog
            /// </summary>
            public const string Administrator_GenerateReport_Dialog = "MTSDLMultiTermReport";
            /// <summary>
            /// Administrator "Locked Entries" dialog
            /// </summary>
            public const string Administrator_LockedEntries_Dialog = "MTLocked_Entries";
            /// <summary>
            /// Administrator "Remove Termbase" dialog
            /// </summary>
            public const string Administrator_RemoveTermbase_Dialog = "MTLocked_Entries";

            /// <summary>
            /// Like the other values in this class, this is an identifier rather than display text,
            /// so it should not be translated or reworded. Unlike most of them it has no MT or
            /// MultiTerm prefix and equals the constant's own name. Note that values here are not
            /// unique: both load-object dialogs use the same topic, so an identifier cannot be
            /// mapped back to a single constant.
            /// </summary>
            public const string ServerBrowser_SelectLocation = "ServerBrowser_SelectLocation";

            /// <summary>
            /// Batch delete dialog
            /// </summary>
            public const string Batch_Delete = "MTBatchDelete";

            /// <summary>
            /// Batch edit dialog
            /// </summary>
            public const string Batch_Edit = "MTBatchEdit";
        }
    }
}
