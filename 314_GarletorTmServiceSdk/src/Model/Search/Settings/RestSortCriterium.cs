namespace Garletor.TmService.Sdk.Model.Search.Settings
{
    /// <summary>
    /// Describe a sortCriterium structure 
    /// </summary>
    public class RestSortCriterium
    {
        /// <summary>
        /// Names the field to sort on.
        /// </summary>
        public string FieldName { get; set; }

        public string Direction { get; set; }
    }
}
