namespace Garletor.Verification.TermVerifier
{
    /// <summary>
    /// A picklist value of the termbase that marks a term as forbidden, with the name of its picklist field; the
    /// parameterless constructor lets the settings store it.
    /// </summary>
    public class ForbiddenDefinition
    {
        public ForbiddenDefinition()
        {
        }

        public ForbiddenDefinition(string picklistValue, string picklistName)
        {
            PicklistValue = picklistValue;
            PicklistName = picklistName;
        }

        public string PicklistValue { get; set; }

        public string PicklistName { get; set; }
    }
}
