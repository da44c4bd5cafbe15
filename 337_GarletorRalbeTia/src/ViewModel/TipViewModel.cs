/*
 * Presents one tip for display. The icon and description image paths are resolved against the tips
 * folder, and the HTML is produced once by the markdown converter. The tip's context ids are
 * parsed from its context string.
 */
using System.Collections.Generic;
using System.IO;
using Garletor.RalbeTia.Interfaces;
using Garletor.RalbeTia.Model;

namespace Garletor.RalbeTia.ViewModel
{
	public class TipViewModel : ITipViewModel
	{
		private readonly string _tipsPath;
		private string _contentHtml;
		private readonly IMarkDownToHtmlConverter _markDownToHtmlConverter;

		public TipViewModel(Tip tip, string tipsPath, IMarkDownToHtmlConverter markDownToHtmlConverter)
		{
			_markDownToHtmlConverter = markDownToHtmlConverter;
			_tipsPath = tipsPath;
			TipInfo = tip;
		}

		public Tip TipInfo { get; }

		public string Icon => Path.Combine(_tipsPath, TipInfo.Icon);

		public string DescriptionImage => Path.Combine(_tipsPath, TipInfo.DescriptionImage);

		/// <summary>
		/// This checks the disk on every read, so the result follows file changes.
		/// </summary>
		public bool HasDescriptionImage => File.Exists(DescriptionImage);
		public string GetContent()
		{
			// An empty converter result is not cached, so the conversion runs again on the next
			// call.
			if (!string.IsNullOrEmpty(_contentHtml))
			{
				return _contentHtml;
			}

			_contentHtml = _markDownToHtmlConverter.GetHtml(_tipsPath, TipInfo);
			return _contentHtml;
		}
		public List<string> ContextIds => GetContextIds();

		private List<string> GetContextIds()
		{
			var contextIdList = new List<string>();

			if (string.IsNullOrEmpty(TipInfo.Context))
			{
				return contextIdList;
			}

			// This splits on '|', ',' and ';', trims each id and drops case-insensitive
			// duplicates, keeping the first spelling. For example, "Edit | edit;Review" gives
			// "Edit" and "Review". The list is rebuilt on every access.
			var separators = new[] { '|', ',', ';' };
			var ids = TipInfo.Context.Split(separators);
			foreach (var id in ids)
			{
				if (!string.IsNullOrEmpty(id) && !contextIdList.Exists(a => string.Compare(a, id.Trim(), System.StringComparison.OrdinalIgnoreCase) == 0))
				{
					contextIdList.Add(id.Trim());
				}
			}

			return contextIdList;
		}
	}
}
