namespace Garletor.FileTypeSupport.Filters.Excel.ExcelFile.Common
{
    /*
	 * Summary of the class :
	 *   This class is used to generate unique id with this class instance.
	 *   The generated unique id is specific for instance of this class.
	 * */
    class UniqueIdGenerator
    {
        int _Counter;
        string _id;
        public string Id
        {
            set { _id = value; }
        }

        /// <summary>
        /// Returns an empty string until an id prefix is set. With no previous id the counter
        /// starts at 1; otherwise it continues from the number after the last underscore of
        /// preID, so for prefix "abc" and preID "abc_7" the result is "abc_8".
        /// </summary>
        public string GetUniqueId(string preID)
        {
            if (string.IsNullOrEmpty(_id))
            {
                return "";
            }
            if (preID == null)
            {
                _Counter = 1;
            }
            else
            {
                int number = Garletor.FileTypeSupport.Filters.Excel.Common.Utility.ToInteger(preID.Substring(preID.LastIndexOf('_') + 1));
                _Counter = number + 1;
            }

            string uID = _id + @"_" + _Counter;
            return uID;
        }

        public void ResetUniqueId(string id)
        {
            _id = id;
            _Counter = 1;
        }

    }
}
