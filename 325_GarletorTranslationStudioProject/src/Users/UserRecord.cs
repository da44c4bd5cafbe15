/*
 * Holds an editable, validated copy of one user's details for a row in the users list, and tracks
 * whether any field was edited. Each setter stores the value through the base Get/Set. When the
 * value really changes, the setter may re-run Validate and always sets _hasChanged. The
 * CustomValidation attributes send validation to the static ValidateUserRecord, which dispatches
 * by member name to per-field checks. Those checks consult IsPlaceholder, IsDuplicated and
 * PlaceholderText. A record in placeholder mode clears its errors and accepts empty fields, so a
 * blank new-row template does not show as invalid.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Garletor.ProjectApi;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.ProjectManagement.Users
{
    public class UserRecord : ValidationViewModelBase
    {
        private IUser _user;
        /// <summary>
        /// Set by any real field edit. The owning view model reads HasChanged to decide whether to
        /// copy fields back to the IUser.
        /// </summary>
        private bool _hasChanged;
        private EmailType _emailType;
        /// <summary>
        /// Kept separate from _hasChanged, because only a TM user name change writes the TM user
        /// name setting.
        /// </summary>
        private bool _hasTmUserNameChanged;
        private bool _isDuplicated;

        /// <summary>
        /// Creates an uninitialized UserRecord.
        /// Use this when creating a newly created IUser or initial placeholder.
        /// </summary>
        public UserRecord()
        {
        }


        /// <summary>
        /// Creates an UserRecord based on an IUser.
        /// </summary>
        /// <param name="user"></param>
        public UserRecord(IUser user)
        {
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }

            // The user is stored first, so that User is available while the fields below are
            // assigned.
            _user = user;

            FullName = user.FullName;
            PhoneNumber = user.PhoneNumber;
            Email = user.Email;
            // Assigned to the field, so it bypasses the EmailType setter.
            _emailType = user.EmailType;
            Description = user.Description;
            // Resets the flag that the property setters above just raised, so values loaded from
            // the user do not count as edits.
            _hasChanged = false;
        }

        #region IUserRecord members

        public IUser User
        {
            get => _user;
            set => _user = value;
        }

        /// <summary>
        /// The full name of this IUser.
        /// </summary>
        [CustomValidation(typeof(UserRecord), "ValidateUserRecord")]
        public string FullName
        {
            get => Get(() => FullName);
            set
                                {
                    // Set returns true only when the value differs. Unchanged assignments neither
                    // revalidate nor mark the record changed.
                    if (Set(() => FullName, value))
                    {
                        Validate();
                        _hasChanged = true;
                    }
                }
        }

        /// <summary>
        /// The email address of this IUser.
        /// </summary>
        [CustomValidation(typeof(UserRecord), "ValidateUserRecord")]
        public string Email
        {
            get => Get(() => Email);
            set
                                {
                    // Null is ignored and keeps the previous value, but an empty string is
                    // accepted and validated.
                    if (value != null)
                    {
                        if (Set(() => Email, value))
                        {
                            Validate();
                            _hasChanged = true;
                        }
                    }
                }
        }

        /// <summary>
        /// The EmailType of this IUser.
        /// </summary>
        public EmailType EmailType
        {
            get => _emailType;
            set
                                {
                    if (_emailType == value)
                    {
                        return;
                    }

                    _emailType = value;
                    _hasChanged = true;
                }
        }

        /// <summary>
        /// The phone number of this IUser.
        /// </summary>
        [CustomValidation(typeof(UserRecord), "ValidateUserRecord")]
        public string PhoneNumber
        {
            get => Get(() => PhoneNumber);
            set
                                {
                    if (value != null)
                    {
                        if (Set(() => PhoneNumber, value))
                        {
                            Validate();
                            _hasChanged = true;
                        }
                    }
                }
        }

        /// <summary>
        /// Additional information about this IUser.
        /// </summary>
        public string Description
        {
            get => Get(() => Description);
            set
                                {
                    if (value != null)
                    {
                        if (Set(() => Description, value))
                        {
                            _hasChanged = true;
                        }
                    }
                }
        }

        /// <summary>
        /// The username an IUser has when accessing Translation Memory locally or on the Language Cloud
        /// </summary>
        [CustomValidation(typeof(UserRecord), "ValidateUserRecord")]
        public string TmUserName
        {
            get => Get(() => TmUserName);
            set
                                {
                    if (value != null)
                    {
                        // The value is trimmed before comparison, so "  jdoe " is stored as
                        // "jdoe", and reassigning "jdoe " counts as no change.
                        if (Set(() => TmUserName, value.Trim()))
                        {
                            _hasChanged = true;
                            _hasTmUserNameChanged = true;
                        }
                    }
                }
        }

        public bool HasTmUserNameChanged => _hasTmUserNameChanged;

        public bool HasChanged => _hasChanged;

        /// <summary>
        /// True if the IUserRecord represents the user that is currently running in this Studio.
        /// </summary>
        public bool IsCurrentUser { get; set; }

        public bool IsDuplicated
        {
            get => _isDuplicated;
            set
                        {
                // Revalidates on every assignment, even when the value is the same, so the
                // FullName duplicate error follows the latest flag that the view model computed.
                _isDuplicated = value;
                Validate();
            }
        }

        #endregion

        #region IPlaceholderRecord members

        public bool IsPlaceholder
        {
            get => Get(() => IsPlaceholder);
            set
                        {
                // Errors are cleared only when the record turns into a placeholder. Turning
                // placeholder mode off leaves the errors as they are.
                bool valueHasChanged = Set(() => IsPlaceholder, value);
                if (valueHasChanged && value)
                {
                    ClearErrors();
                }
            }
        }

        [DependsUpon(nameof(IsPlaceholder))]
        public string PlaceholderText
        {
            get
                        {
                // Returns null outside placeholder mode, so IsEmptyOrPlaceholder then matches only
                // null or empty values, because Equals(null) is false.
                if (IsPlaceholder == false)
                {
                    return null;
                }
                else
                {
                    return StringResources.UsersDialog_PlaceholderText;
                }
            }
        }

        #endregion

        #region Validation

        /// <summary>
        /// Called by the validation framework through the CustomValidation attributes.
        /// ObjectInstance is the record being checked and MemberName picks the rule. Any other
        /// member name passes.
        /// </summary>
        public static ValidationResult ValidateUserRecord(object obj, ValidationContext context)
        {
            var userRecord = (UserRecord)context.ObjectInstance;

            switch (context.MemberName)
            {
                case "FullName":
                    return userRecord.ValidateName((string)obj);
                case "Email":
                    return userRecord.ValidateEmail((string)obj);
                case "PhoneNumber":
                    return userRecord.ValidatePhoneNumber((string)obj);
                case "TmUserName":
                    return userRecord.ValidateTmUserName((string)obj);
                default:
                    return ValidationResult.Success;
            }
        }

        private ValidationResult ValidateName(string value)
        {
            // The checks run in order. An empty placeholder passes unless it is flagged as a
            // duplicate. A duplicate fails before the emptiness test. Whitespace-only names fail.
            // Example: a non-placeholder with "   " gets the no-name error, while an empty
            // placeholder passes.
            if (IsPlaceholder && string.IsNullOrEmpty(value) && !IsDuplicated)
            {
                return ValidationResult.Success;
            }
            if (IsDuplicated)
            {
                return new ValidationResult(StringResources.UsersDialog_DuplicateUser);
            }
            if (!string.IsNullOrWhiteSpace(value))
            {
                return ValidationResult.Success;
            }
            return new ValidationResult(StringResources.UsersDialog_AddUser_NoName);
        }

        private ValidationResult ValidateEmail(string value)
        {
            // Trimming first means surrounding spaces cannot make an address fail. A null or empty
            // value, or one equal to the placeholder text, passes without the format check.
            value = value?.Trim();
            if (IsEmptyOrPlaceholder(value) || Customers.Util.IsValidEmail(value))
            {
                return ValidationResult.Success;
            }
            return new ValidationResult(StringResources.UsersDialog_AddUser_InvalidEmail);
        }

        private ValidationResult ValidatePhoneNumber(string value)
        {
            value = value?.Trim();
            if (IsEmptyOrPlaceholder(value) || Customers.Util.IsValidPhone(value))
            {
                return ValidationResult.Success;
            }
            return new ValidationResult(StringResources.UsersDialog_AddUser_InvalidPhone);
        }
            
        private ValidationResult ValidateTmUserName(string value)
        {
            value = value?.Trim();
            // The trimmed name may be up to 50 characters, so 51 fails. Null never reaches Length,
            // because IsEmptyOrPlaceholder already returned true.
            if (IsEmptyOrPlaceholder(value) || value.Length <=50)
            {
                return ValidationResult.Success;
            }
            return new ValidationResult(StringResources.AddEditUserDialog_TmUserIdTooLong);
        }

        private bool IsEmptyOrPlaceholder(string value)
        {
            return string.IsNullOrEmpty(value) || value.Equals(PlaceholderText);
        }

        #endregion
    }
}
