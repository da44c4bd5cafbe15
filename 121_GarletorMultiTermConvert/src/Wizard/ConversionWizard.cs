/*
 * Hosts the conversion wizard. It registers the built-in pages in display order, inserts
 * plugin-supplied pages before the summary page, and holds the ConversionDefinition and process
 * host that pages reach by casting WizardController. It also loads and saves the session XML,
 * writes an XML log of the run, and adds an About entry to the window's system menu, which WndProc
 * answers. Definition and ProcessHost are read without null checks, so they must be set before
 * EnablePages, Rollback or WriteLog is called.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml;
using Garletor.MultiTerm.Convert.Api;
using Garletor.MultiTerm.Convert.Utility;
using Garletor.MultiTerm.Convert.Plugins;

namespace Garletor.MultiTerm.Convert.Wizard
{
  public class ConversionWizard : WizardController 
  {
    [DllImport("user32.dll")]
    private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

    [DllImport("user32.dll")]
    private static extern bool AppendMenu(IntPtr hMenu, uint uFlags, uint uIDNewItem, string lpNewItem);

    private Container components = null;
    /// <summary>
    /// Holds the pages inserted for the current plugin, so that the next InsertPluginPages call can
    /// remove them first.
    /// </summary>
    private WizardPageCollection pluginPages;
    private WizardPageCollection wizardPages;
    private ConversionDefinition definition;
    private IConversionProcessHost processHost;

    public ConversionWizard()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Title and icon are set before base.Init runs. SetSystemMenu comes last and reads Handle,
    /// which creates the window handle if there is none yet.
    /// </summary>
    public override void Init()
    {
      Title = Localization.GetString("Wizard.title");
      Icon = WizardResource.MultiTerm_Convert;

      base.Init ();

      // Order matters: InsertPluginPages inserts before the page keyed "SummaryPage", and
      // EnablePages looks pages up by key.
      WizardPage[] pages = new WizardPage[7] { new IntroPage(), new OptionPage(), new PluginsPage(), new InputPage(), new SummaryPage(), new ProcessPage(), new FinishPage() };
      wizardPages = new WizardPageCollection();
      wizardPages.AddRange(pages);
      AddPages(wizardPages);
      pluginPages = null;
      SetSystemMenu();
    }

    public override void Rollback()
    {
      ProcessHost.Rollback(Definition);
    }

    /// <summary>
    /// Replaces Definition.Content with the XML read from SessionFileName. A missing or malformed
    /// file makes XmlDocument.Load throw out of this method.
    /// </summary>
    public void LoadSession()
    {
      XmlDocument doc = new XmlDocument();
      doc.Load(definition.SessionFileName);
      definition.Content = doc;
    }

    /// <summary>
    /// Writes Definition.Content to SessionFileName, but only when the definition's SaveSession
    /// flag is set.
    /// </summary>
    public void SaveSession()
    {
      if (definition.SaveSession)
      {
        XmlDocument doc = new XmlDocument();
        definition.Content.Save(definition.SessionFileName);
      }
    }

    /// <summary>
    /// Builds a &lt;log&gt; document with one item element per fact, each tagged by a type
    /// attribute. The items are the timestamp, plugin name, input, output and definition file
    /// names, entry count, and one Message item per log line. Save failures are swallowed, and the
    /// method returns true in every case.
    /// </summary>
    public bool WriteLog()
    {
      XmlDocument doc = new XmlDocument();
      doc.LoadXml("<log/>");

      DateTime datetime = DateTime.Now;

      XmlElement root = doc.DocumentElement;
      XmlElement item = doc.CreateElement("item");
      item.SetAttribute("type", "DateTime");
      // The local time is assembled by hand as yyyy-MM-ddTHH:mm:ss, with each part zero-padded and
      // no time zone.
      item.InnerText = datetime.Year.ToString().PadLeft(4, '0') + '-' +
        datetime.Month.ToString().PadLeft(2, '0') + '-' +
        datetime.Day.ToString().PadLeft(2, '0') + 'T' +
        datetime.Hour.ToString().PadLeft(2, '0') + ':' +
        datetime.Minute.ToString().PadLeft(2, '0') + ':' +
        datetime.Second.ToString().PadLeft(2, '0');

      root.AppendChild(item);

			if (Definition.ConversionPlugin != null)
			{
				item = doc.CreateElement("item");
				item.SetAttribute("type", "PluginName");
				item.InnerText = Definition.ConversionPlugin.Name;
			}

			root.AppendChild(item);

      item = doc.CreateElement("item");
      item.SetAttribute("type", "InputFileName");
      item.InnerText = Definition.InputFileName;
      root.AppendChild(item);

      item = doc.CreateElement("item");
      item.SetAttribute("type", "OutputFileName");
      item.InnerText = Definition.OutputFileName;
      root.AppendChild(item);

      item = doc.CreateElement("item");
      item.SetAttribute("type", "DefinitionFileName");
      item.InnerText = Definition.DefinitionFileName;
      root.AppendChild(item);

      item = doc.CreateElement("item");
      item.SetAttribute("type", "EntryCount");
      item.InnerText = Definition.EntryCount.ToString();
      root.AppendChild(item);

      foreach (string line in Definition.LogMessages)
      {
        item = doc.CreateElement("item");
        item.SetAttribute("type", "Message");
        item.InnerText = line;
        root.AppendChild(item);
      }

      try 
      { 
        doc.Save(Definition.LogFileName); 
      }
      catch (Exception)
      {
      }	    
	    return true;
    }
    
    /// <summary>
    /// Swaps plugin pages: the previous set is removed, the new set goes ahead of the summary page,
    /// and it is remembered for the next swap. Passing null only removes the old pages.
    /// </summary>
    public void InsertPluginPages(WizardPageCollection pages)
    {
      if (pluginPages != null)
        RemovePages(pluginPages);
      
			if (pages != null)
				InsertPages(pages, Pages["SummaryPage"]);
      
			pluginPages = pages;
    }

    public void EnablePages()
    {
      // With PerformProcessOnly, the plugin choice and file pages are disabled. The process page
      // is disabled only when ProcessStyle has its zero value.
      Pages["PluginsPage"].Enabled = (processHost.ProcessStyle != Api.ProcessStyles.PerformProcessOnly);
      Pages["InputPage"].Enabled = (processHost.ProcessStyle != Api.ProcessStyles.PerformProcessOnly);
      Pages["ProcessPage"].Enabled = processHost.ProcessStyle != 0;
    }

    public ConversionDefinition Definition
    {
      get { return definition; }
      set { definition = value; }	
    }

    public IConversionProcessHost ProcessHost
    {
      get { return processHost; }
      set { processHost = value; }	
    }

    public WizardPageCollection PluginPages
    {
      get { return pluginPages; }
      set { pluginPages = value; }	
    }

    protected override void Dispose(bool disposing )
    {

      // Built-in pages are disposed whether or not disposing is true, before the designer
      // container.
      foreach(WizardPage page in wizardPages)
      {
        page.Dispose();
      }

      if(disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    protected override void InitPage(WizardPage page)
    {
      base.InitPage(page);
      // Page title and description come from localization keys built from the page key plus
      // ".title" or ".description".
      page.Title = Localization.GetString(page.Key + ".title");
      page.Description = Localization.GetString(page.Key + ".description");
    }

    protected override void WndProc(ref System.Windows.Forms.Message m)
    {
      // 0x0112 is WM_SYSCOMMAND, and a WParam of 111 is the id that SetSystemMenu gave the About
      // item. The dialog is shown modally, then default handling still runs.
      if (m.Msg == 0x0112 && (int)m.WParam == 111)
      {
        About about = new About();
        about.ShowDialog();
      }
      base.WndProc(ref m);
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // ConversionWizard
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(609, 405);
      this.Name = "ConversionWizard";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.ResumeLayout(false);

    }
 
    private void SetSystemMenu()
    {
      IntPtr menu = GetSystemMenu(Handle, false);
      // Flag 0 is MF_STRING. The id 111 must match the check in WndProc.
      bool result = AppendMenu(menu, 0x0000, 111, Localization.GetString("About") + "...");
    }

  }
}
