/*
 * Adds a Tell Me provider with a single action, tagged with the keyword "glossary plugin", that
 * opens the plugin's help web page.
 */
using System.Diagnostics;
using System.Drawing;
using Garletor.TellMe.ProviderApi;
using Garletor.MultiTerm.Tools.GlossaryPlugin.Resources;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.TellMe
{
    public class GpHelpAction : AbstractTellMeAction
    {
        public GpHelpAction()
        {
            this.Name = "Using the Glossary Plugin";
        }
        public override void Execute()
        {
            Process.Start("https://help.example/glossaryconverter/help_plugin_2021/Glossary%20Plugin.html");
        }
        public override bool IsAvailable
        {
            // The action is offered in every state, with no condition.
            get { return true; }
        }
        public override string Category
        {
            get { return "Glossary Plugin results"; }
        }
        public override Icon Icon
        {
            get
            {
                return Resources.Resources.PluginIcon;
            }
        }
    }

    [TellMeProvider]
    class GpTellMe : ITellMeProvider
    {
        public string Name
        {
            get { return "Glossary Plugin tell me provider"; }
        }
        public AbstractTellMeAction[] ProviderActions
        {
            // A new action array is built on each read. Keywords are set here because
            // GpHelpAction's constructor sets only Name.
            get { return new AbstractTellMeAction[] { new GpHelpAction { Keywords = new [] { "glossary plugin" } } }; }
        }
    }
}
