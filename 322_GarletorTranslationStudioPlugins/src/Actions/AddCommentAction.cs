using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Actions
{
	/// <summary>
	/// Adds the comment written in the filter's panel to every segment the filter shows, in the user's name.
	/// </summary>
	public class AddCommentAction : AbstractDisplayFilterAction
	{
		public AddCommentAction(IEnumerable<IViewPart> viewParts) : base(viewParts)
		{
		}

		public override void Execute()
		{
			Controller.AddCommentToFilteredSegments(Controller.CommentText, Environment.UserName);
		}
	}
}
