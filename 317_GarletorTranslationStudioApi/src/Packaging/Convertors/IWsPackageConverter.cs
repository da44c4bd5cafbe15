/*
 * Declares a package convertor that converts a package at one path into another, taking an
 * analysis flag and TM import settings.
 */
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Packaging.Convertors
{
	public interface IWsPackageConverter : IPackageConvertor
	{
		void ConvertPackage(string fromPackagePath, string toPackagePath, bool runAnalysisTask, ImportSettings tmImportSettings);
	}
}
