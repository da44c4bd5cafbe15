using System;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using Garletor.LanguagePlatform.BeGlobalCommunity.Data;
using System.Globalization;
namespace Garletor.LanguagePlatform.BeGlobalCommunity
{
    /// <summary>
    /// Extensions to help parsing Community API response data
    /// </summary>
    public static class CommunityApiExtensions
    {
        /// <summary>
        /// Gets list of BeGlobal packages from Community API response object
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public static List<packages_get_type> GetPackages(this Data.response res)
        {
            // A missing packages field gives an empty list, not null.
            var packages = GetResponseData<packages_get_types>(res, ItemsChoiceType.packages);
            if (packages == null)
            {
                return new List<packages_get_type>();
            }
            // Copies the array into a new list, so adding to or removing from the returned list
            // leaves the response untouched.
            return packages.package.ToList();
        }
        /// <summary>
        /// Gets list of BeGlobal TimeZones from Community API response object
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public static List<timezone_type> GetTimeZones(this Data.response res)
        {
            var tzs = GetResponseData<timezone_types>(res, ItemsChoiceType.timezones);
            if (tzs == null)
            {
                return new List<timezone_type>();
            }
            return tzs.timezone.ToList();
        }

        /// <summary>
        /// Gets list of BeGlobal languages from Community API response object
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public static List<language_pair_type> GetLanguagePairs(this Data.response res)
        {
            var languages = GetResponseData<language_pair_types>(res, ItemsChoiceType.language_pairs);
            if (languages == null)
            {
                return new List<language_pair_type>();
            }
            // Makes a second copy of a list that ToList already created; the result still stands
            // apart from the response array.
            return new List<language_pair_type>(languages.language_pair.ToList());
        }

        /// <summary>
        /// Gets string field value for a response per response selector
        /// </summary>
        /// <param name="res"></param>
        /// <param name="selector"></param>
        /// <returns></returns>
        public static string GetStringFieldValue(this Data.response res, ItemsChoiceType selector)
        {
            var index = GetResponseDataFieldIndex(res, selector);
            if (index < 0)
            {
                // A field missing from the reply throws; callers cannot tell a missing field from
                // a wrong type except by the message.
                throw new System.Exception(StringResources.EMSG_InvalidResponse_NoFieldValue);
            }
            var data = res.response_data.Items[index];
            // Nested objects are not strings; reading such a field as a string throws instead of
            // giving its text.
            if (!(data is string))
            {
                throw new System.Exception(StringResources.EMSG_InvalidResponse_InvalidFieldValue);
            }
            return (string)data;
        }
        /// <summary>
        /// Gets int field value for a response per response selector
        /// </summary>
        /// <param name="res"></param>
        /// <param name="selector"></param>
        /// <returns></returns>
        public static int GetIntFieldValue(this Data.response res, ItemsChoiceType selector)
        {
            var stringValue = GetStringFieldValue(res, selector);
            //If value is null or empty, use default
            if (string.IsNullOrEmpty(stringValue))
            {
                return 0;
            }
            int value;
            // Invariant culture keeps parsing the same on every machine locale, so "1,234" fails
            // instead of depending on group separators.
            if (!Int32.TryParse(stringValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                throw new System.Exception(StringResources.EMSG_InvalidResponse_InvalidFieldValue);
            }
            return value;
        }
        /// <summary>
        /// Gets the Job status
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public static JobStatus GetJobStatus(this Data.response res)
        {
            var jobStatus = new JobStatus();
            jobStatus.ErrorMessage = string.Empty;
            // Each read throws if its field is missing, so a reply without job_id, rate_in_wpm or
            // word_count fails before the state is checked.
            jobStatus.JobId = res.GetIntFieldValue(ItemsChoiceType.job_id);
            jobStatus.Rate = res.GetIntFieldValue(ItemsChoiceType.rate_in_wpm);
            jobStatus.WordCount = res.GetIntFieldValue(ItemsChoiceType.word_count);

            var state = res.GetStringFieldValue(ItemsChoiceType.state);
            // The compare is case-sensitive and exact; a state the switch does not list throws
            // instead of mapping to a default.
            switch (state)
            {
                case "INIT":
                    jobStatus.State = JobState.Init;
                    break;
                case "READY":
                    jobStatus.State = JobState.Ready;
                    break;
                case "TRANSLATING":
                    jobStatus.State = JobState.Translating;
                    break;
                case "UPLOADING":
                    jobStatus.State = JobState.Uploading;
                    break;
                case "TRANSFORMING":
                    jobStatus.State = JobState.Transforming;
                    break;
                case "DOWNLOADINGURL":
                    jobStatus.State = JobState.Downloadingurl;
                    break;
                case "DONE":
                    jobStatus.State = JobState.Done;
                    // Only the DONE state requires retrieval_url; new Uri throws when the text is
                    // not an absolute URI.
                    var download = res.GetStringFieldValue(ItemsChoiceType.retrieval_url);
                    jobStatus.DownloadUri = new Uri(download);
                    break;
                case "CANCELLING":
                    jobStatus.State = JobState.Cancelling;
                    break;
                case "FAILED":
                    jobStatus.State = JobState.Failed;
                    break;
                case "TERMINATED":
                    jobStatus.State = JobState.Terminated;
                    break;
                case "DELETING":
                    jobStatus.State = JobState.Deleting;
                    break;
                default:
                    throw new Exception(string.Format(StringResources.InvalidResponse_JobStatus, state));
            }

            return jobStatus;
        }
        /// <summary>
        /// Gets user pereferences
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public static Settings GetUserSettings(this Data.response res)
        {
            var setting = new Settings();
            res.GetUserSettings(setting);
            return setting;
        }
        /// <summary>
        /// Gets user preferences
        /// </summary>
        /// <param name="res"></param>
        /// <param name="setting"></param>
        public static void GetUserSettings(this Data.response res, Settings setting)
        {
            // Flags are true only for the exact lowercase text "yes"; "Yes" or "true" read as
            // false.
            setting.Active = res.GetStringFieldValue(ItemsChoiceType.active).Equals("yes");
            setting.Confirmed = res.GetStringFieldValue(ItemsChoiceType.confirmed).Equals("yes");
            setting.ApiKey = res.GetStringFieldValue(ItemsChoiceType.api_key);
            setting.UserId = res.GetStringFieldValue(ItemsChoiceType.id);
            // Existing users are found by the comment's leading text; the compare is
            // culture-sensitive and case-sensitive, and a change in the service wording makes this
            // false.
            setting.ExistingUser = res.GetStringFieldValue(ItemsChoiceType.comment).StartsWith("User already exists");
        }
        /// <summary>
        /// Gets response user data
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public static user_type GetUser(this Data.response res)
        {
            // Gives null when the reply has no user field.
            return GetResponseData<user_type>(res, ItemsChoiceType.user);
        }
        /// <summary>
        /// Gets job descriptor
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public static JobDescriptor GetJobDescriptor(this Data.response res)
        {
            return new JobDescriptor(res.GetIntFieldValue(ItemsChoiceType.job_id),
                   res.GetStringFieldValue(ItemsChoiceType.translation_signature),
                   res.GetStringFieldValue(ItemsChoiceType.retrieval_url));
        }
        /// <summary>
        /// Gets the index for a given field or -1 if not found
        /// </summary>
        /// <param name="response"></param>
        /// <param name="selector"></param>
        /// <returns></returns>
        internal static int GetResponseDataFieldIndex(Data.response response, ItemsChoiceType selector)
        {
            // Assumes Items and ItemsElementName run in step, each name labelling the item at the
            // same index; only the first field with the selector counts.
            for (var i = 0; i < response.response_data.Items.Length; ++i)
            {
                if (response.response_data.ItemsElementName[i] == selector)
                {
                    return i;
                }
            }
            // Callers treat a negative result as missing.
            return -1;
        }
        /// <summary>
        /// Gets response data for a response object
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="res"></param>
        /// <param name="selector"></param>
        /// <returns></returns>
        static T GetResponseData<T>(Data.response res, ItemsChoiceType selector)
        {
            var index = GetResponseDataFieldIndex(res, selector);
            if (index > -1)
            {
                // A direct cast throws InvalidCastException if the item under this selector has a
                // different type.
                return (T)res.response_data.Items[index];
            }
            else
            {
                // Gives null for reference types, which the list getters turn into empty lists.
                return default(T);
            }
        }
    }
}
