/*
 * Holds the column letters and flags of the bilingual Excel filter and moves them between a
 * settings group and this object under the five keys below. The constructor starts from the
 * defaults. Read replaces each value, passing its default to the getter. Save passes each value
 * with its default to the processor, in the same key order. Equals compares all five values and
 * nothing else.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Settings
{
    /// <summary>
    /// Where a bilingual workbook keeps its text: the column of the source text, the column of its translation and
    /// the column of comments (none where empty), by their letters; and how the translations a workbook already
    /// holds come in: confirmed and locked, or neither.
    /// </summary>
    public sealed class CommonSettings : AbstractSettingsClass
    {
        /// <summary>
        /// These key names are what the store holds, so a value saved under one name is not read
        /// back under a renamed key.
        /// </summary>
        public const string SettingSourceColumn = "SourceColumn";
        public const string SettingTargetColumn = "TargetColumn";
        public const string SettingCommentColumn = "CommentColumn";
        public const string SettingConfirmExistingTranslations = "ConfirmExistingTranslations";
        public const string SettingLockExistingTranslations = "LockExistingTranslations";

        /// <summary>
        /// Column letters as the column mapper reads them ("A" is 1, "AB" is 28). The defaults put
        /// source, target and comments in the first three columns.
        /// </summary>
        public const string DefaultSourceColumn = "A";
        public const string DefaultTargetColumn = "B";
        public const string DefaultCommentColumn = "C";
        public const bool DefaultConfirmExistingTranslations = false;
        public const bool DefaultLockExistingTranslations = false;

        public override string SettingName => "BilingualExcelCommonSettings";

        public string SourceColumn { get; set; }

        public string TargetColumn { get; set; }

        public string CommentColumn { get; set; }

        public bool ConfirmExistingTranslations { get; set; }

        public bool LockExistingTranslations { get; set; }

        /// <summary>
        /// Starting from the defaults means an instance that is never read still holds usable
        /// columns.
        /// </summary>
        public CommonSettings()
        {
            ResetToDefaults();
        }

        /// <summary>
        /// Assigns every property, so nothing from an earlier state survives a read.
        /// </summary>
        public override void Read(IValueGetter valueGetter)
        {
            SourceColumn = valueGetter.GetValue(SettingSourceColumn, DefaultSourceColumn);
            TargetColumn = valueGetter.GetValue(SettingTargetColumn, DefaultTargetColumn);
            CommentColumn = valueGetter.GetValue(SettingCommentColumn, DefaultCommentColumn);
            ConfirmExistingTranslations = valueGetter.GetValue(SettingConfirmExistingTranslations, DefaultConfirmExistingTranslations);
            LockExistingTranslations = valueGetter.GetValue(SettingLockExistingTranslations, DefaultLockExistingTranslations);
        }

        /// <summary>
        /// Each value goes to the processor together with its default, in the same order as Read.
        /// </summary>
        public override void Save(IValueProcessor valueProcessor)
        {
            valueProcessor.Process(SettingSourceColumn, SourceColumn, DefaultSourceColumn);
            valueProcessor.Process(SettingTargetColumn, TargetColumn, DefaultTargetColumn);
            valueProcessor.Process(SettingCommentColumn, CommentColumn, DefaultCommentColumn);
            valueProcessor.Process(SettingConfirmExistingTranslations, ConfirmExistingTranslations, DefaultConfirmExistingTranslations);
            valueProcessor.Process(SettingLockExistingTranslations, LockExistingTranslations, DefaultLockExistingTranslations);
        }

        public override void ResetToDefaults()
        {
            SourceColumn = DefaultSourceColumn;
            TargetColumn = DefaultTargetColumn;
            CommentColumn = DefaultCommentColumn;
            ConfirmExistingTranslations = DefaultConfirmExistingTranslations;
            LockExistingTranslations = DefaultLockExistingTranslations;
        }

        /// <summary>
        /// A shallow copy fully separates the clone, because every property is a string or a bool.
        /// </summary>
        public override object Clone() => MemberwiseClone();

        public override bool Equals(ISettingsClass other)
        {
            // Column letters compare with ordinal string equality, so "a" and "A" count as
            // different settings.
            return other is CommonSettings settings && SourceColumn == settings.SourceColumn && TargetColumn == settings.TargetColumn &&
                   CommentColumn == settings.CommentColumn && ConfirmExistingTranslations == settings.ConfirmExistingTranslations &&
                   LockExistingTranslations == settings.LockExistingTranslations;
        }
    }
}
