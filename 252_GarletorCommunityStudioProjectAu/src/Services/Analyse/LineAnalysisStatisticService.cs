/*
 * Turns a language pair's character count into an estimated line count and appends it as
 * culture-formatted text to the result's line list. The source characters plus the counted
 * whitespace are divided by the line length, and any remainder rounds up to a whole line. An
 * asterisk marks cross-file values.
 */
using System;
using System.Threading;
using Garletor.Community.Studio.Project.Automation.Service.Infrastructure.Exceptions;
using Garletor.Community.Studio.Project.Automation.Service.Interfaces;
using Garletor.Community.Studio.Project.Automation.Service.Models;
using Garletor.Community.Studio.Project.Automation.Service.Models.Analyse;
using Garletor.ProjectApi;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Analyse
{
	public class LineAnalysisStatisticService : IAnalysisStatisticService
	{
		public void AddAnalysisStatistic(AnalysisResult result, IAnalysisStatistics analysisStatistics, params object[] parameters)
		{
			if (parameters == null) throw new ArgumentNullException();

			if (parameters.Length == 0) throw new ArgumentException("Expected LineCount, LanguageDirection and totalWhitespaces name");

			// Parameters are read by position as pair, line length and whitespace count; one or
			// two entries throw IndexOutOfRangeException, and wrong types throw
			// InvalidCastException.
			var languageDirection = (LanguagePair)parameters[0];
			var lineCount = (int) parameters[1];
			var totalWhitespaces = (int)parameters[2];

			if (lineCount == 0) throw new ZeroLineCountException();

			// The sum is cast to decimal before dividing, so a partial line is rounded up, e.g.
			// (1000 + 200) / 55 gives 22.
			var division = (decimal)(analysisStatistics.Total.Characters + totalWhitespaces) / lineCount;
			var round = Math.Truncate(division);
			// An exact quotient, e.g. 1100 / 55 = 20, is kept unchanged.
			division = division > round ? round + 1 : division;
			var currentCulture = Thread.CurrentThread.CurrentUICulture;
			var analysisStatus = analysisStatistics.AnalysisStatus == ValueStatus.CrossFile ? "*" : string.Empty;

			result.Line.Number.Add(new LineAnalysisValue { LanguagePair = languageDirection, Total = string.Format(currentCulture, "{0}{1}", division, analysisStatus) });
		}
	}
}
