/*
 * Plugs CSV input into the converter. The constructor loads this assembly's localized strings, and
 * InitReader keeps one CsvReader for the conversion's input file. Pages and Definition are built
 * on first access and then reused. The wizard runs delimiter, header and definition pages in that
 * order, all sharing this host. Name, description and input filter come from the localized
 * strings.
 */
using System;

using Garletor.MultiTerm.Convert.Api;
using Garletor.MultiTerm.Convert.Utility;
using Garletor.MultiTerm.Convert.Wizard;

using Garletor.MultiTerm.Convert.Builders;
using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;

using Garletor.MultiTerm.Convert.Plugins.SpreadSheet.Gui;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Convert.Plugins.SpreadSheet
{
	/// <summary>
	/// The fixed GUID gives the class a stable COM identity.
	/// </summary>
	[GuidAttribute("DAAF00D1-B04A-43c7-8D27-5B1A0B5FA530")]
	public class CsvToMtiX : SpreadSheetToMtiX, IWizardPagesHost
	{
		public CsvToMtiX()
		{
			Localization.InitLocalization("Garletor.MultiTerm.Convert.Plugins.SpreadSheet.Resource.Strings");
		}

		public override void InitReader()
		{
			isDirtyHeader = false;
			// A first reader leaves isDirtyHeader false; only a change of input file name closes
			// the old reader and flags the headers as stale.
			if (reader == null) reader = new CsvReader(conversionDefinition.InputFileName);
			else if (reader.FileName != conversionDefinition.InputFileName)
			{
				reader.Close();
				reader = new CsvReader(conversionDefinition.InputFileName);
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
			get { return Localization.GetString("pluginInputFilter"); }
		}

		public override string OutputFileFilter
		{
			get { return null; }
		}

		public override string Name
		{
			get { return Localization.GetString("pluginName"); }
		}

		public override string Description
		{
			get { return Localization.GetString("pluginDescription"); }
		}

		public WizardPageCollection Pages
		{
			get { 
				if (wizardPages == null)
				{
					WizardPage[] pages = new WizardPage[] 
					{
						new DelimiterPluginPage(this),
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
					spreadSheetDefinition = new CsvDefinition(this);

				return spreadSheetDefinition;
			}
		}
	}
}
