/*
 * Builds view models over the loaded tips content: the welcome-wizard subset, every tip as a
 * clickable item, and the tips for one context. Each call creates new view model instances, so
 * cached HTML is not shared between calls. Context tips each get an open command that holds its
 * own seen-time tracker, the settings, the window builder, the telemetry recorder and the studio
 * window.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.RalbeTia.Commands;
using Garletor.RalbeTia.Interfaces;
using Garletor.RalbeTia.Model;
using Garletor.RalbeTia.ViewModel;

namespace Garletor.RalbeTia.Services
{
	internal class TipsProvider : ITipsProvider
	{
		private readonly RalbeTiaContent _ralbeTiaContent;
		private readonly string _localizedTipFolder;
		private readonly IRalbeTiaSettings _ralbeTiaSettings;
		private readonly IMarkDownToHtmlConverter _markDownToHtmlConverter;
		private readonly IStudioWindow _studioWindow;

		public TipsProvider(RalbeTiaContent content, IRalbeTiaSettings settings, string localizedTipFolder, IMarkDownToHtmlConverter markDownToHtmlConverter, IStudioWindow studioWindow)
		{
			_markDownToHtmlConverter = markDownToHtmlConverter;
			_studioWindow = studioWindow;
			_ralbeTiaSettings = settings;
			// Content and folder must not be null, while settings, converter and window are stored
			// without checks.
			_ralbeTiaContent = content ?? throw new System.ArgumentNullException(nameof(content));
			_localizedTipFolder = localizedTipFolder ?? throw new System.ArgumentNullException(nameof(localizedTipFolder));
		}
		public List<ITipViewModel> GetWelcomeWizardTips()
		{
			if (_ralbeTiaContent.Tips == null || _ralbeTiaContent.Tips.Count == 0)
			{
				return new List<ITipViewModel>();
			}

			return _ralbeTiaContent.Tips.Where(t => t.ShowOnWelcomeWizard).Select(t => new TipViewModel(t, _localizedTipFolder, _markDownToHtmlConverter)).ToList<ITipViewModel>();
		}

		public List<IClickableTipViewModel> GetAllTips()
		{
			if (_ralbeTiaContent.Tips == null || _ralbeTiaContent.Tips.Count == 0)
			{
				return new List<IClickableTipViewModel>();
			}

			return _ralbeTiaContent.Tips.Select(t => new ClickableTipViewModel(t, _localizedTipFolder,
				_markDownToHtmlConverter)).ToList<IClickableTipViewModel>();
		}

		public ObservableCollection<IClickableTipViewModel> GetContextSpecificTips(string context, bool allTips, IWindowBuilder windowBuilder, IRalbeTiaTelemetryRecorder ralbeTiaTelemetryRecorder)
		{
			var result = new ObservableCollection<IClickableTipViewModel>();

			// GetAllTips runs once here, and the Where is lazy over that list. Each command's tip
			// list therefore re-filters the same instances and also includes tips that were left
			// out of the result as not new.
			var tips = GetAllTips().Where(t => t.ContextIds.Contains(context));
			foreach (var tip in tips)
			{
				// A tip is new only if it is flagged IsNew and its id is not in the seen list,
				// which is fetched again for every tip. With allTips false, only new tips are
				// returned.
				var isNew = !_ralbeTiaSettings.GetSeenTipsList().Contains(tip.TipInfo.Id) && tip.IsNew;

				if (!allTips && !isNew)
				{
					continue;
				}

				// Each tip gets its own tracker, with the seen threshold read from the settings.
				var timetracker = new TimeTracker(_ralbeTiaSettings.GetSeenTipTime());
				tip.OpenTipCommand = new OpenTipCommand(tip, tips.OfType<ITipViewModel>().ToList(), timetracker, _ralbeTiaSettings, windowBuilder, ralbeTiaTelemetryRecorder, _studioWindow, context);
				result.Add(tip);
			}

			return result;
		}
	}
}
