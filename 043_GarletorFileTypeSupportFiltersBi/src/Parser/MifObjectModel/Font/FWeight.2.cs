/*
 * Font weight values; Semibold and SemiBold are separate members that differ only in case.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font
{
	internal enum FWeight
	{
		Regular,
		Light,
		Semilight,
		Extralight,
		Thin,
		Book,
		Bold,
		Medium,
		Bolded,
		Demibold,
		Extrabold,
		Heavy,
		Semibold,
		SemiBold
	}
}
