namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// The batch-wide flags of a batch write: which lists hold rows ("has") and which delete steps
	/// a row asked for ("del"). Named as the procedure's parameters are.
	/// </summary>
	internal class AddTuFlags
	{
		public bool has_add;
		public bool has_update;
		public bool has_part_update;

		public bool has_string_attr;
		public bool has_numeric_attr;
		public bool has_date_attr;
		public bool has_picklist_attr;
		public bool has_tu_ctx;
		public bool has_id_ctx;
		public bool has_feature_1;
		public bool has_feature_2;
		public bool has_feature_4;
		public bool has_feature_8;

		public bool del_fi1;
		public bool del_fi2;
		public bool del_fi4;
		public bool del_fi8;
		public bool del_fragments;
		public bool del_contexts;
		public bool del_idcontexts;
		public bool del_attribs;
	}
}
