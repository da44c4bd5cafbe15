/*
 * Holds a piece of text together with right-to-left and complex-script flags. The constructor sets
 * all three fields, and no member of the struct changes them afterwards.
 */
namespace Garletor.FileTypeSupport.Filters.Word.Common
{
    public struct TextAndState 
    { 
        public TextAndState(string text, bool isRightToLeft, bool isComplexScript) 
        { 
            this.text = text; 
            this.isRightToLeft = isRightToLeft; 
            this.isComplexScript = isComplexScript; 
        } 
 
        private string text; 
        private bool isRightToLeft, isComplexScript; 

        public string GetText() { 
            return text; 
        } 
 
        public bool IsRightToLeft() { 
            return isRightToLeft; 
        } 
 
        public bool IsComplexScript() 
        { 
            return isComplexScript; 
        } 
    } 
}
