/*
 * Collects a field's instruction text and tokens while markup is read. Text goes into the
 * unrevised buffer until an inserted or deleted revision is started; after that, appends go to
 * that revision's buffer. InstructionText exposes one buffer, chosen by priority, and FieldName is
 * taken from the tokens.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field
{
	internal class InstructionTextFeatures
    {
        private StringBuilder _insertedInstructionText;
        private StringBuilder _deletedInstructionText;
        private readonly StringBuilder _unrevisedInstructionText;

        /// <summary>
        /// The enum's default is Unrevised, so appends go to the unrevised buffer until a revision
        /// starts, and no method switches back.
        /// </summary>
        private AppendPhase _appendPhase;
        private enum AppendPhase { Unrevised, Inserted, Deleted }
		
        public IList<FieldToken> InstructionTokens { get; set; }

        public StringBuilder InstructionText
        {
            get
            {
                // Inserted wins over deleted, which wins over unrevised: once
                // StartInsertedInstructionText has run, this returns the inserted buffer even if
                // deleted text was started later.
                return _insertedInstructionText ?? _deletedInstructionText ?? _unrevisedInstructionText;
            }
        }

        public InstructionTextFeatures()
        {
            InstructionTokens = new List<FieldToken>();
            _unrevisedInstructionText = new StringBuilder();
            // Each instance gets its own GUID in hyphenated "D" form, fixed when the object is
            // created.
            InstructionTextGuid = System.Guid.NewGuid().ToString("D");
        }

        public void AppendInstructionText(string text)
        {
            switch (_appendPhase)
            {
                case AppendPhase.Unrevised:
                    _unrevisedInstructionText.Append(text);
                    break;
                case AppendPhase.Inserted:
                    _insertedInstructionText.Append(text);
                    break;
                case AppendPhase.Deleted:
                    _deletedInstructionText.Append(text);
                    break;
            }
        }

        public void StartInsertedInstructionText()
        {
            // Calling this again replaces the buffer, dropping inserted text appended before.
            _insertedInstructionText = new StringBuilder();
            _appendPhase = AppendPhase.Inserted;
        }

        public void StartDeletedInstructionText()
        {
            // As with inserted text, a repeated call drops the deleted text gathered so far.
            _deletedInstructionText = new StringBuilder();
            _appendPhase = AppendPhase.Deleted;
        }

        public virtual string FieldName
        {
            get
            {
                // Skips leading space tokens, so [space, "HYPERLINK", ...] gives "HYPERLINK"; an
                // empty list or a null token value gives an empty string.
                var fieldToken = InstructionTokens.FirstOrDefault(x => x.Type != FieldTokenType.SpaceToken) ?? new FieldToken();
                return fieldToken.Value ?? string.Empty;
            }
        }

        public virtual bool IsTranslatable { get; set; }

        public virtual string InstructionTextGuid { get; }
    }
}
