/*
 * Fills the creation and change users and dates of an UpdateItem's translation unit from the
 * translation origin of its segment pair. If origin use is turned off or the pair has no origin,
 * both user fields get the user id passed to the constructor, and the dates are left as they were.
 * Otherwise each user field comes from its own metadata key, or from the Windows user id when that
 * key is missing. Each date is set only when its key exists and its value parses.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.TranslationMemory;
using System;
using System.Globalization;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.UpdateTm
{
    internal class UpdateTranslationSystemFieldsProcessor
    {
        private readonly bool _useTranslationOriginSystemFields;
        private readonly string _userId;
        public UpdateTranslationSystemFieldsProcessor(bool useTranslationOriginSystemFields, string userId)
        {
            _useTranslationOriginSystemFields = useTranslationOriginSystemFields;
            _userId = userId;
        }

        public void UpdateTranslationUnitSystemFields(UpdateItem updateItem)
        {
            SystemFields systemFields = updateItem.TranslationUnit.SystemFields;

            ISegmentPairProperties segmentPairProperties = updateItem.SegmentPair.Properties;
            ITranslationOrigin translationOrigin = segmentPairProperties.TranslationOrigin;
            // The origin is read before the flag is checked, so the segment pair and its
            // properties must be non-null even when origin use is off.
            if (translationOrigin == null || !_useTranslationOriginSystemFields)
            {
                systemFields.CreationUser = _userId;
                systemFields.ChangeUser = _userId;
                return;
            }

            // Each key is checked on its own, so the creator can come from the origin while the
            // modifier falls back to the Windows user id, or the other way round.
            if (translationOrigin.MetaDataContainsKey("created_by"))
            {
                systemFields.CreationUser = translationOrigin.GetMetaData("created_by");
            }
            else
            {
                systemFields.CreationUser = UserHelper.WindowsUserId;
            }

            if (translationOrigin.MetaDataContainsKey("last_modified_by"))
            {
                systemFields.ChangeUser = translationOrigin.GetMetaData("last_modified_by");
            }
            else
            {
                systemFields.ChangeUser = UserHelper.WindowsUserId;
            }

            if (translationOrigin.MetaDataContainsKey("created_on"))
            {
                DateTime createDate;
                // The value is parsed with the invariant culture, and a value without a zone is
                // taken as UTC. A missing or unparsable value leaves the existing CreationDate
                // unchanged and raises no error.
                if (DateTime.TryParse(translationOrigin.GetMetaData("created_on"),
                    CultureInfo.InvariantCulture,
                    DateTimeStyles.AssumeUniversal, out createDate))
                {
                    systemFields.CreationDate = createDate;
                }
            }
          
            if (translationOrigin.MetaDataContainsKey("modified_on"))
            {
                // The default value is overwritten by TryParse and is used only when parsing
                // succeeds.
                DateTime checkDate = new DateTime();
                if (DateTime.TryParse(translationOrigin.GetMetaData("modified_on"),
                    CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out checkDate))
                {
                    systemFields.ChangeDate = checkDate;
                }
            }
            
        }
    }
}
