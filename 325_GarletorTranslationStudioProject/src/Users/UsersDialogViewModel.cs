/*
 * Backs the users dialog. It loads the provider's users into a name-sorted list of UserRecord rows
 * and supports adding, removing and importing rows. ApplyChanges writes all edits back to the
 * provider. Each record in the list, and each placeholder, is subscribed to PropertyChanged. A
 * FullName edit re-runs duplicate marking, and any property change recomputes CanFinish from
 * HasErrors. Removed rows are held in _deletedUserRecords and deleted from the provider only in
 * ApplyChanges, after adds and updates. The current user's TM user name is read from, and written
 * back to, the general translation memory settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Command;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Util = Garletor.TranslationStudio.ProjectManagement.Customers.Util;

namespace Garletor.TranslationStudio.ProjectManagement.Users
{
    public class UsersDialogViewModel : ViewModelBase
    {
        private readonly IUserProvider _userProvider;
        private readonly IUserSettingsService _userSettingsService;
        private readonly IOutlookHelper _outlookHelper;
        private readonly IMessageService _messageService;
        /// <summary>
        /// Removed rows wait here until ApplyChanges, so the provider is not touched if the dialog
        /// is cancelled.
        /// </summary>
        private List<UserRecord> _deletedUserRecords;
        /// <summary>
        /// The latest placeholder row from PlaceholderFactory. It is not in Users but still takes
        /// part in duplicate marking.
        /// </summary>
        private UserRecord _placeholder;
        readonly ILogger _logger;
        /// <summary>
        /// A single space. ReplacePlaceholderText puts it into empty fields, and TrimProperties
        /// turns it back into an empty string during ApplyChanges.
        /// </summary>
        readonly string _emptyStringPlaceholder = " ";

        public UsersDialogViewModel(
            IUserProvider userProvider,
            IUserSettingsService userSettingsService,
            IOutlookHelper outlookHelper,
            ICommand okCommand,
            ICommand importCommand,
            ICommand helpCommand,
            IMessageService messageService,
            ILogger<UsersDialogViewModel> logger)
        {
            _userProvider = userProvider;
            _userSettingsService = userSettingsService;
            _outlookHelper = outlookHelper;
            _logger = logger;
            // Must run after _userProvider, _userSettingsService, _outlookHelper and _logger are
            // assigned. It reads the provider and settings and calls CanUseOutlook, which uses the
            // helper and the logger.
            RetrieveUsersFromProvider();

            OkCommand = okCommand;
            ImportCommand = importCommand;
            HelpCommand  = helpCommand;
            _messageService = messageService;

            AddCommand = new RelayCommand<UserRecord>(AddUser, CanAddUser);
            DeleteCommand = new RelayCommand<UserRecord>(RemoveUser, CanRemoveUser);
        }

        public ObservableCollection<UserRecord> Users
        {
            get => Get(() => Users);
            set => Set(() => Users, value);
        }

        public UserRecord SelectedUser
        {
            get => Get(() => SelectedUser);
            set => Set(() => SelectedUser, value);
        }

        public bool CanFinish
        {
            get => Get(() => CanFinish);
            set => Set(() => CanFinish, value);
        }

        /// <summary>
        /// True when any listed record has validation errors. The placeholder is not counted unless
        /// it was added.
        /// </summary>
        public bool HasErrors => Users.Any(s => s.HasErrors);

        public string HelpId => @"Users";

        public bool RemoveEnabled
        {
            get => Get(() => RemoveEnabled);
            private set => Set(() => RemoveEnabled, value);
        }

        public bool ImportEnabled
        {
            get => Get(() => ImportEnabled);
            set => Set(() => ImportEnabled, value);
        }

        public ICommand AddCommand { get; }
        public ICommand DeleteCommand { get; }
        public ICommand OkCommand { get; }
        public ICommand ImportCommand { get;  }
        public ICommand HelpCommand { get; }

        public string FullNameText => StringResources.UsersDialog_UserListColumnTitle_FullName;

        public string EmailText => StringResources.UsersDialog_UserListColumnTitle_Email;

        public string PhoneNumberText => StringResources.UsersDialog_UserListColumnTitle_PhoneNumber;

        public string DescriptionText => StringResources.UsersDialog_UserListColumnTitle_Description;
        public string TmUserIdText => StringResources.UsersDialog_UserListColumnTitle_TmUserId;

        /// <summary>
        /// Each call creates a new, subscribed blank record in placeholder mode and remembers it,
        /// so its name joins the duplicate checks.
        /// </summary>
        public Func<object> PlaceholderFactory => () =>
        {
            _placeholder = CreateUser(string.Empty);
            _placeholder.IsPlaceholder = true;
            return _placeholder;
        };

        /// <summary>
        /// Adds and updates run first, then provider deletions for the removed rows.
        /// </summary>
        public void ApplyChanges()
        {
            foreach (var userRecord in Users)
            {
                AddOrUpdateUser(userRecord);
            }

            foreach (UserRecord userRecord in _deletedUserRecords)
            {
                DeleteUser(userRecord);
            }
        }
        public void Import()
        {
            using (var importDialog = new ImportUsersDialog(_messageService))
            {
                importDialog.AllUserRecords = Users;

                if (importDialog.ShowDialog() == DialogResult.OK)
                {
                    var userAdded = false;
                    foreach (var userRecord in importDialog.UserRecords)
                    {
                        // Matches on an exact FullName. A match is merged into the existing row,
                        // and other imported rows are appended unsorted.
                        var existingRecord = Users.FirstOrDefault(record => record.FullName == userRecord.FullName);

                        if (existingRecord != null)
                        {
                            // Only non-empty imported fields overwrite existing ones. Email and
                            // EmailType are copied together.
                            if (!string.IsNullOrEmpty(userRecord.Description))
                            {
                                existingRecord.Description = userRecord.Description;
                            }
                            if (!string.IsNullOrEmpty(userRecord.Email))
                            {
                                existingRecord.Email = userRecord.Email;
                                existingRecord.EmailType = userRecord.EmailType;
                            }
                            if (!string.IsNullOrEmpty(userRecord.PhoneNumber))
                            {
                                existingRecord.PhoneNumber = userRecord.PhoneNumber;
                            }
                        }
                        else
                        {
                            // Imported records added here are registered for property changes,
                            // so later edits to them update duplicates and CanFinish.
                            RegisterForUserPropertyChanged(userRecord);
                            Users.Add(userRecord);
                            userAdded = true;
                        }
                    }
                    MarkDuplicateUsers();
                    CanFinish = !HasErrors;
                    // Selects the last appended row only when a new row was added and something
                    // was already selected.
                    if (userAdded && SelectedUser != null)
                    {
                        // reselect last added user - for good visibility
                        SelectedUser = Users.Last();
                    }
                }
            }
        }

        /// <summary>
        /// Requires a non-blank name that differs from the placeholder text and a record with no
        /// validation errors.
        /// </summary>
        private bool CanAddUser(UserRecord user)
        {
            return !string.IsNullOrWhiteSpace(user.FullName) &&
                   !user.FullName.Equals(user.PlaceholderText) &&
                   !user.HasErrors;
        }

        private void AddUser(UserRecord user)
        {
            // The record is already subscribed by CreateUser, so it is only prepared and added
            // here.
            ReplacePlaceholderText(user);
            user.IsPlaceholder = false;
            Users.Add(user);
        }

        private bool CanRemoveUser(UserRecord user)
        {
            // A null user yields null, which is not equal to false, so null cannot be removed.
            // Placeholders and the provider's current user are also refused. Rows not yet saved
            // (User is null) can be removed.
            return user?.IsPlaceholder == false &&
                   (user.User == null || !user.User.Equals(_userProvider.CurrentUser));
        }

        /// <summary>
        /// Remove the given user from the list. Creators cannot remove themselves.
        /// </summary>
        /// <param name="user"></param>
        private void RemoveUser(UserRecord user)
        {
            // Unsubscribes first, so the removed row no longer triggers recalculation. Duplicates
            // are then re-marked, because removing one of two equal names clears the other's flag.
            UnRegisterUserPropertyChanged(user);
            _deletedUserRecords.Add(user);
            Users.Remove(user);
            MarkDuplicateUsers();
            CanFinish = !HasErrors;
        }

        private void RetrieveUsersFromProvider()
        {
            // Detaches handlers from the previous list before replacing it. On the first call
            // Users is still null and the loop sees an empty sequence.
            UnRegisterUsersPropertyChanged();

            Users = new ObservableCollection<UserRecord>();
            _deletedUserRecords = new List<UserRecord>();

            if (_userProvider != null)
            {
                foreach (var user in _userProvider.Users)
                {
                    var record = new UserRecord(user);

                    // The current user is matched by id, ignoring case.
                    if (record.User.UserId.Equals(_userProvider.CurrentUser.UserId, StringComparison.InvariantCultureIgnoreCase))
                    {
                        record.IsCurrentUser = true;

                        var tmUserNameSetting = GeneralTranslationMemorySettings.FileBasedTmUserName;
                        // This goes through the TmUserName setter, so the current user's record
                        // reports HasChanged and HasTmUserNameChanged. ApplyChanges will then
                        // update that user and write the setting.
                        record.TmUserName = !string.IsNullOrEmpty(tmUserNameSetting) ? tmUserNameSetting : UserHelper.WindowsUserId;
                    }

                    RegisterForUserPropertyChanged(record);

                    Users.Add(record);
                }
            }

            // The selection is picked before sorting. It stays valid because the sorted collection
            // holds the same record objects.
            if (Users.Any(u => u.IsCurrentUser))
            {
                SelectedUser = Users.First(u => u.IsCurrentUser);
            }
            else
            {
                SelectedUser = null;
            }

            // order users by FullName
            Users = new ObservableCollection<UserRecord>(Users.OrderBy(u => u.FullName));
            ImportEnabled = CanUseOutlook();
            CanFinish = !HasErrors;
        }

        private bool CanUseOutlook()
        {
            bool result = false;
            try
            {
                // Any exception is logged and treated as false, which disables import.
                result = _outlookHelper.CanUseOutlook();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, ex.Message);
            }
            return result;
        }

        private UserRecord CreateUser(string name)
        {
            // FullName is set through its setter, so the new record is validated at creation and
            // subscribed before it is returned.
            var result = new UserRecord { FullName = name };
            RegisterForUserPropertyChanged(result);
            return result;
        }

        private void AddOrUpdateUser(UserRecord record)
        {
            // Trimming goes through the setters, so removing whitespace also marks the record
            // changed.
            TrimProperties(record);

            // An existing, changed user gets its fields copied back. A record without a user
            // creates one in the provider. An unchanged existing user is left alone.
            if (record.User != null && record.HasChanged)
            {
                record.User.FullName = record.FullName;
                record.User.Description = record.Description;
                record.User.Email = record.Email;
                record.User.EmailType = record.EmailType;
                record.User.PhoneNumber = record.PhoneNumber;
            }
            else if (record.User == null)
            {
                var user = _userProvider.CreateUser(GenerateUserId(record.FullName), record.FullName);
                user.Description = record.Description;
                user.Email = record.Email;
                user.EmailType = record.EmailType;
                user.PhoneNumber = record.PhoneNumber;
                record.User = user;
            }

            if (record.IsCurrentUser && record.HasTmUserNameChanged)
            {
                GeneralTranslationMemorySettings.FileBasedTmUserName.Value = record.TmUserName.Trim();
            }            
        }

        /// <summary>
        /// Find a name to use for this user id.
        /// </summary>
        /// <param name="fullName"></param>
        /// <returns></returns>
        private string GenerateUserId(string fullName)
        {
            // Spaces become underscores, so "Ann Lee" becomes "Ann_Lee". The loop extends the
            // candidate until the provider finds no user with that id.
            string result = fullName.Replace(' ', '_');

            var ix = 1;
            while (_userProvider.GetUserById(result) != null)
            {
                result = result + ix;
            }

            return result;
        }

        private void DeleteUser(UserRecord record)
        {
            if (record.User != null)
            {
                _userProvider.DeleteUser(record.User);
            }
        }

        private void MarkDuplicateUsers()
        {
            IEnumerable<UserRecord> users = Users;
            // The placeholder is put in front of the list, so a name typed into it that matches a
            // listed user flags both.
            if (_placeholder != null)
            {
                users = users?.Prepend(_placeholder);
            }

            users = users ?? Enumerable.Empty<UserRecord>();

            // Collects every record whose FullName occurs more than once in the combined sequence.
            var duplicateUsers =
                users
                .GroupBy(s => s.FullName)
                .Where(g => g.Count() > 1)
                .SelectMany(g => g);

            foreach (var user in users)
            {
                // Records with an empty name are never flagged. Example: "Ann", "Ann", "", ""
                // flags only the two "Ann" rows.
                user.IsDuplicated = duplicateUsers.Any(s => ReferenceEquals(s, user) && !string.IsNullOrEmpty(s.FullName));
            }
        }

        private void OnUserPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only FullName changes can alter duplicates. Every change recomputes CanFinish.
            if (e.PropertyName == nameof(UserRecord.FullName))
            {
                MarkDuplicateUsers();
            }
            CanFinish = !HasErrors;
        }

        private void RegisterForUserPropertyChanged(UserRecord user)
        {
            user.PropertyChanged += OnUserPropertyChanged;
        }

        private void UnRegisterUserPropertyChanged(UserRecord user)
        {
            user.PropertyChanged -= OnUserPropertyChanged;
        }

        private void UnRegisterUsersPropertyChanged()
        {
            var users = Users;
            foreach (var user in users ?? Enumerable.Empty<UserRecord>())
            {
                UnRegisterUserPropertyChanged(user);
            }
        }


        /// <summary>
        /// Read from the user settings service on each access.
        /// </summary>
        private GeneralTranslationMemorySettings GeneralTranslationMemorySettings =>
            _userSettingsService.UserSettings.GetSettingsGroup<GeneralTranslationMemorySettings>();
        private void ReplacePlaceholderText(UserRecord user)
        {
            // Empty fields are filled with the single-space value before the row is added.
            if (string.IsNullOrEmpty(user.Email))
            {
                user.Email = _emptyStringPlaceholder;
            }
            if (string.IsNullOrEmpty(user.PhoneNumber))
            {
                user.PhoneNumber = _emptyStringPlaceholder;
            }
            if (string.IsNullOrEmpty(user.Description))
            {
                user.Description = _emptyStringPlaceholder;
            }
        }

        private void TrimProperties(UserRecord record)
        {
            // FullName is trimmed unconditionally. The other fields are trimmed only when they are
            // not null.
            record.FullName = record.FullName.Trim();

            if(record.Email != null) record.Email = record.Email.Trim();
            if(record.PhoneNumber != null) record.PhoneNumber = record.PhoneNumber.Trim();
            if(record.Description != null) record.Description = record.Description.Trim();
        }
    }
}
