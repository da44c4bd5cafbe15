using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FilterExpressions
{
    #region public class

    public abstract class AbstractFieldValueEditor
    {
        #region private fields

        /// <summary>
        /// Defines the field for this editor.
        /// </summary>
        private FieldDefinition _field;

        /// <summary>
        /// Contains the value for the field.
        /// </summary>
        private FieldValue _fieldValue;
        #endregion

        #region abstract methods
        /// <summary>
        /// Update the field value of this editor.
        /// </summary>
        public abstract void UpdateFieldValue();
        /// <summary>
        /// Called from the FieldValue setter on every assignment, including null and the same
        /// value.
        /// </summary>
        protected abstract void OnFieldValueChanged();
        #endregion
        #region public methods
        /// <summary>
        /// Gets or sets the editor's field.
        /// </summary>
        public FieldDefinition Field
        {
            get { return _field; }
            set
            {
                _field = value;
                // Runs on every assignment, including the same value.
                OnFieldChanged();
            }
        }

        /// <summary>
        /// Gets or sets the editor's field value. 
        /// </summary>
        public FieldValue FieldValue
        {
            get { return _fieldValue; }
            set 
            {
                _fieldValue = value;
                OnFieldValueChanged();
            }
        }
        protected virtual void OnFieldChanged()
        {
        }
        #endregion
    }
    #endregion
}
