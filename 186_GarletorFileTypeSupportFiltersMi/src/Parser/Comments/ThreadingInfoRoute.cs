/*
 * Reads the timeZoneBias attribute of a threadingInfo element into the comment currently being
 * parsed, where CommentParagraphUnitService uses it to convert the comment date.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments
{
	internal class ThreadingInfoRoute : IRoute<Entity>
	{
		private readonly CommentsContext _commentsContext;

		public ThreadingInfoRoute(CommentsContext commentsContext) => _commentsContext = commentsContext;

		/// <summary>
		/// End tags are excluded so that an element written with separate start and end tags sets
		/// the bias only once.
		/// </summary>
		public bool CanHandle(Entity entity) => entity.LocalNameIs(CommentsConstants.ThreadingInfoTag) &&
				(entity.IsEndTag() == false); // Snippet of the str: <a:extLst><a:ext uri="{C676402C-5697-4E1C-873F-D02D1690AC5C}"><p15:threadingInfo timeZoneBias="0"/></a:ext></a:extLst>

		public void Handle(Entity entity) => SetTimeZoneBias(entity);

		private void SetTimeZoneBias(Entity entity)
		{
			string timeZoneBiasAttributeValue = entity.GetAttributeValue(CommentsConstants.TimeZoneBiasAttribute);

			// A missing or empty attribute gives a bias of 0, which treats the comment date as
			// UTC.
			if (string.IsNullOrEmpty(timeZoneBiasAttributeValue))
			{
				_commentsContext.CurrentComment.TimeZoneBias = 0;
				return;
			}

			_commentsContext.CurrentComment.TimeZoneBias = int.Parse(timeZoneBiasAttributeValue, NumberStyles.Integer, CultureInfo.InvariantCulture);
		}
	}
}
