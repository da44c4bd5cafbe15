/*
 * Marks text that follows a <name> structure tag with a length context limiting it to 31
 * characters. ChangeContext stores the latest contexts, Text appends the length context to them
 * before passing text on, and the closing </name> tag removes the last context again. Tag checks
 * ignore case.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileParser
{
    public class ExcelWorksheetNameLengthContext : AbstractNativeExtractionContentProcessor
    {
			private IContextProperties _currentContexts;
			private bool _inWorksheetName = false;
			
			public override void ChangeContext(IContextProperties contexts)
			{
				_currentContexts = contexts;
				base.ChangeContext (contexts);
			}
			
			public override void Text(ITextProperties textInfo)
			{
				if (_inWorksheetName)
				{
					if (_currentContexts == null)
					{
						// No context has been received yet, so an empty set is created to hold the
						// length info.
						_currentContexts = this.PropertiesFactory.CreateContextProperties();
					}
					IContextInfo nameLengthContext = this.PropertiesFactory.CreateContextInfo("x-tm-length-info");
					nameLengthContext.DisplayName = StandardContextTypes.StandardContextData["x-tm-length-info"].Name;
          nameLengthContext.DisplayCode = StandardContextTypes.StandardContextData["x-tm-length-info"].Code;
          nameLengthContext.DisplayColor = StandardContextTypes.StandardContextData["x-tm-length-info"].Color;
					nameLengthContext.Purpose = ContextPurpose.Information;
          nameLengthContext.Description = StandardContextTypes.StandardContextData["x-tm-length-info"].Description;
          nameLengthContext.SetMetaData("length_type", "chars");
					nameLengthContext.SetMetaData("length_max_value", "31");
					_currentContexts.Contexts.Add(nameLengthContext);
					// Text arrives with the stored contexts plus the new entry; each Text call
					// inside a name appends one more.
					base.ChangeContext(_currentContexts);
				}
				base.Text (textInfo);
			}
			
			public override void StructureTag(IStructureTagProperties tagInfo)
			{				
				if (string.Compare(tagInfo.TagContent,"</name>", true) == 0)
				{
					// Drops the last context in the list, the one Text appended.
					_currentContexts.Contexts.RemoveAt(_currentContexts.Contexts.Count - 1);
				}
				// Each structure tag resets the flag, so only text directly after <name> is
				// marked.
				_inWorksheetName = (string.Compare(tagInfo.TagContent,"<name>", true) == 0);
				base.StructureTag (tagInfo);
			}
    }
}
