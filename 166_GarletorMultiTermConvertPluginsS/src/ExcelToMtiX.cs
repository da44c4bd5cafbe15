/*
 * Plugs Excel input into the converter the same way as the CSV plugin, with an ExcelReader for the
 * conversion's input file and an ExcelDefinition built on first access. Its wizard has only header
 * and definition pages. Name, description and input filter come from the "plugin1" localized
 * strings.
 */
using System;
using System.Runtime.InteropServices;

using Garletor.MultiTerm.Convert.Api;
using Garletor.MultiTerm.Convert.Utility;
using Garletor.MultiTerm.Convert.Wizard;

using Garletor.MultiTerm.Convert.Builders;
using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;

using Garletor.MultiTerm.Convert.Plugins.SpreadSheet.Gui;

namespace Garletor.MultiTerm.Convert.Plugins.SpreadSheet
{
	[GuidAttribute("F7440218-0268-458e-802F-97A62D8F1B00")]
	public class ExcelToMtiX : SpreadSheetToMtiX, IWizardPagesHost
	{
		public ExcelToMtiX()
		{
		}

		public override void InitReader()
		{
			isDirtyHeader = false;
			// Unlike the CSV plugin, creating the first reader also sets isDirtyHeader, so it is
			// true both on first creation and after the input file name changes.
			if (reader == null) 
			{
				reader = new ExcelReader(conversionDefinition.InputFileName);
				isDirtyHeader = true;
			}
			else if (reader.FileName != conversionDefinition.InputFileName)
			{
				reader.Close();
				reader = new ExcelReader(conversionDefinition.InputFileName);
				isDirtyHeader = true;
			}
		}

		public override ISpreadSheetReader Reader
		{
			get { return reader; }
		}

		public override ConversionDefinition ConversionDefinition
		{
			get { return conversionDefinition; }
			set { conversionDefinition = value; }
		}

		public override string InputFileFilter
		{
			get { return Localization.GetString("plugin1InputFilter"); }
		}

		public override string OutputFileFilter
		{
			get { return null; }
		}

		public override string Name
		{
			get { return Localization.GetString("plugin1Name"); }
		}

		public override string Description
		{
			get { return Localization.GetString("plugin1Description"); }
		}

		public WizardPageCollection Pages
		{
			get { 
				// Built once; later calls return the same collection and page objects.
				if (wizardPages == null)
				{
					WizardPage[] pages = new WizardPage[] 
					{
						new HeaderPluginPage(this),
						new DefinitionPluginPage(this)
					};

					wizardPages = new WizardPageCollection();
					wizardPages.AddRange(pages);
				}
				
				return wizardPages; 
			}
		}

		public override SpreadSheetDefinition Definition
		{
			get
			{
				if (spreadSheetDefinition == null)
					spreadSheetDefinition = new ExcelDefinition(this);

				return spreadSheetDefinition;
			}
		}
	}
}
