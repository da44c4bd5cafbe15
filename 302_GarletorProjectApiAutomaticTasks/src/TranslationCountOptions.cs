/*
 * Holds the options for translation counting, which currently switch its report on or off.
 */
namespace Garletor.ProjectApi.AutomaticTasks
{
	public class TranslationCountOptions
	{
		public const string PARAMETERNAME = "TranslationCountOptions";

		private bool _disableReport;

		public bool DisableReport
		{
			get
			{
				return _disableReport;
			}
			set
			{
				_disableReport = value;
			}
		}
	}
}
