/*
 * Builds an HTML viewer dialog for one attribute value and returns it at once, while the content
 * loads later through a queued dispatcher call at background priority. HTML-typed values are
 * rendered as markup, and every other type is shown as literal text.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using System;
using System.Net;
using System.Windows.Threading;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
	public class HtmlViewerDialogFactory : IHtmlViewerDialogFactory
	{
		private readonly IApplicationDispatcher _applicationDispatcher;
		private readonly ILoggerFactory _loggerFactory;

		public HtmlViewerDialogFactory(IApplicationDispatcher applicationDispatcher, ILoggerFactory loggerFactory)
		{
			_applicationDispatcher = applicationDispatcher;
			_loggerFactory = loggerFactory;
		}

		public IWindow<HtmlViewDialogData> CreateHtmlViewerDialog(HtmlViewDialogData data)
		{
			var dialog = new HtmlViewerDialog(_loggerFactory);
			dialog.SetData(data);

			if (data.Type == ProjectApi.Settings.CustomAttributeTypeEnum.Html)
			{
				_applicationDispatcher.BeginInvoke(new Action(async () => await dialog.NavigateToStringAsync(data.Value)),
					DispatcherPriority.Background);
			}
			else
			{
				// Encoding makes markup characters display literally, so "a<b" becomes "a&lt;b",
				// and the pre block keeps the value's spacing and line breaks.
				_applicationDispatcher.BeginInvoke(new Action(async () => await dialog
						.NavigateToStringAsync("<pre>" + WebUtility.HtmlEncode(data.Value) + "</pre>")),
					DispatcherPriority.Background);
			}

			return dialog;
		}
	}
}
