using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.IO;
using System.Text.RegularExpressions;

namespace Garletor.ProjectApi.ProjectConversion.CustomGarletorFileType
{
    /// <summary>
    /// Instances keep one mutable template buffer. The SP2 and SP3 stages refill it from scratch
    /// before each of their XSLT passes, so a stage never sees fragments from an earlier stage or
    /// an earlier call. The public entry points take the document by value and return the upgraded
    /// text. IsPreSp3 is the only public member with a ref parameter, and through it a caller's
    /// variable can receive text with an injected version property.
    /// </summary>
    class SpringFileTypeDefinitionTransformer
    {
        /// <summary>
        /// Sits in BasicXslt between the sp:objects root template and the generic sp:object
        /// template. GetXsltWithReplacements, UpdateVersion and the sniffer updates swap it for
        /// their xsl:template fragments with a plain string Replace, so BasicXslt must contain this
        /// marker exactly as written here.
        /// </summary>
        private const string ReplacementTemplatesPlaceholder = "<GARLETOR-REPLACEMENT-TEMPLATES-GO-HERE/>";
        /// <summary>
        /// Stands for the text to look for inside a match pattern. Because it sits inside a
        /// single-quoted XPath literal, a search value must not contain an apostrophe, or the
        /// generated pattern no longer parses.
        /// </summary>
        private const string SearchValuePlaceholder = "#GARLETOR-SEARCH-VALUE-GOES-HERE#";
        /// <summary>
        /// Stands for the new value: a type name or resource key in the match templates, or a
        /// version string in TransformVersionInfo. In the type templates it also lies inside a
        /// single-quoted XPath literal, so the same apostrophe rule as for the search value
        /// applies.
        /// </summary>
        private const string ReplacementValuePlaceholder = "#GARLETOR-REPLACEMENT-VALUE-GOES-HERE#";
        /// <summary>
        /// ApplySearchAndReplaceParameters fills this with the exact type attribute value an object
        /// must carry to be retyped. The value uses the "Type, Assembly" form with one space after
        /// the comma, which is what NormalizeTypeAttributes produces.
        /// </summary>
        private const string SearchObjectTypePlaceholder = "#GARLETOR-SEARCH-OBJECT-TYPE#";
        /// <summary>
        /// Only GetObjectIdAndTypeTemplate fills this; it narrows the match to the object whose id
        /// attribute equals this value.
        /// </summary>
        private const string SearchObjectIdPlaceholder = "#GARLETOR-SEARCH-OBJECT-ID#";

        /// <summary>
        /// Works inside the ConfigurableFilterDefinitionSettingsPageReference object. It matches
        /// any descendant sp:value whose whole text equals the search value and emits a fresh value
        /// element in the Spring namespace that holds the replacement text. For example, with
        /// search "A.Page, A" and replacement "A.WinUI.Page, A.WinUI", &lt;value&gt;A.Page,
        /// A&lt;/value&gt; becomes &lt;value&gt;A.WinUI.Page, A.WinUI&lt;/value&gt;. A value with
        /// extra surrounding whitespace does not match. Attributes of the old element are not
        /// carried over.
        /// </summary>
        private const string MatchUIPageTemplateValue = "\n"+
            "<xsl:template match =\"sp:object[@type='Garletor.FileTypeSupport.Framework.AdministrationUI.ConfigurableFilterDefinitionSettingsPageReference, Garletor.FileTypeSupport.Framework.AdministrationUi']//sp:value[text()='#GARLETOR-SEARCH-VALUE-GOES-HERE#']\">\n"+
            "<value xmlns=\"http://www.springframework.net\">#GARLETOR-REPLACEMENT-VALUE-GOES-HERE#</value>\n"+
            "</xsl:template>\n";

        /// <summary>
        /// Inside the same settings page reference, matches a whole
        /// LegacyFilterDefinitionSettingsPage object whose first constructor-arg value equals the
        /// search value. It replaces that entire object, children included, with a single Spring
        /// value element holding the replacement. Once this has run, the legacy wrapper is gone, so
        /// a later pass using this template finds nothing to match on that page.
        /// </summary>
        private const string MatchUIPageTemplateLegacyObject = "\n" +
            "<xsl:template match =\"sp:object[@type='Garletor.FileTypeSupport.Framework.AdministrationUI.ConfigurableFilterDefinitionSettingsPageReference, Garletor.FileTypeSupport.Framework.AdministrationUi']//sp:object[@type='Garletor.FileTypeSupport.Framework.AdministrationUIHelpers.LegacyFilterDefinitionSettingsPage, Garletor.FileTypeSupport.Framework.AdministrationUi' and ./sp:constructor-arg[1]/sp:value/text()='#GARLETOR-SEARCH-VALUE-GOES-HERE#']\">\n" +
            "<value xmlns=\"http://www.springframework.net\">#GARLETOR-REPLACEMENT-VALUE-GOES-HERE#</value>\n" +
            "</xsl:template>\n";

        /// <summary>
        /// Retypes the one object that has a given type and id. The copy first re-emits all
        /// attributes through the identity template, then xsl:attribute writes type again. In XSLT
        /// a later attribute of the same name replaces the earlier one, so only the type value
        /// changes, while id and the other attributes stay. Children go through apply-templates, so
        /// other replacement templates still reach nodes inside the retyped object.
        /// </summary>
        private const string MatchObjectIdAndTypeTemplateObject = "\n"+
            "<xsl:template match =\"sp:object[@type='#GARLETOR-SEARCH-OBJECT-TYPE#' and @id='#GARLETOR-SEARCH-OBJECT-ID#']\">\n" +
                "<xsl:copy><xsl:apply-templates select=\"@*\"/>\n"+
                    "<xsl:attribute name=\"type\">\n"+
                        "<xsl:value-of select=\"'#GARLETOR-REPLACEMENT-VALUE-GOES-HERE#'\"/>\n"+
                    "</xsl:attribute>\n"+
                    "<xsl:apply-templates/>\n"+
                "</xsl:copy>\n"+
            "</xsl:template>\n";
        
        /// <summary>
        /// Uses the same attribute override as the id-and-type template but matches every object of
        /// the search type, whatever its id.
        /// </summary>
        private const string TransformObjectType = "<xsl:template match =\"sp:object[@type='#GARLETOR-SEARCH-OBJECT-TYPE#']\">"+
			    "<xsl:copy><xsl:apply-templates select=\"@*\"/>"+
				    "<xsl:attribute name=\"type\">"+
					    "<xsl:value-of select=\"'#GARLETOR-REPLACEMENT-VALUE-GOES-HERE#'\"/>"+ "</xsl:attribute>"+
					    "<xsl:apply-templates/>"+ "</xsl:copy>"+
			    "</xsl:template>";

        /// <summary>
        /// Works like TransformObjectType and also writes factory-method="Create". If the object
        /// already had that attribute, the later xsl:attribute overwrites it, so the result ends up
        /// with exactly one factory-method attribute, with value Create.
        /// </summary>
        private const string TransformObjectTypeEnsureFactoryMethod = "<xsl:template match =\"sp:object[@type='#GARLETOR-SEARCH-OBJECT-TYPE#']\">" +
			    "<xsl:copy><xsl:apply-templates select=\"@*\"/>" +
				    "<xsl:attribute name=\"type\">" +
					    "<xsl:value-of select=\"'#GARLETOR-REPLACEMENT-VALUE-GOES-HERE#'\"/>" + "</xsl:attribute>" +
                        "<xsl:attribute name=\"factory-method\"><xsl:text>Create</xsl:text></xsl:attribute>" +
					    "<xsl:apply-templates/>" + "</xsl:copy>" +
			    "</xsl:template>";

        /// <summary>
        /// Holds two templates in one string. The first retypes every FilterDefinitionId object to
        /// FileTypeDefinitionId. The second renames the FilterDefinitionId property of the
        /// FileTypeInformation object to FileTypeDefinitionId. The type match compares the exact
        /// "type, assembly" text with one space, which is why NormalizeTypeAttributes runs before
        /// the XSLT pass.
        /// </summary>
        private const string TransformFilterDefinitionId = "<xsl:template match =\"sp:object[@type='Garletor.FileTypeSupport.Framework.FilterDefinitionId, Garletor.FileTypeSupport.Framework.Core']\">"+
			    "<xsl:copy><xsl:apply-templates select=\"@*\"/>"+
				    "<xsl:attribute name=\"type\">" +
					    "<xsl:text>Garletor.FileTypeSupport.Framework.FileTypeDefinitionId, Garletor.FileTypeSupport.Framework.Core</xsl:text>" + "</xsl:attribute>" +
					    "<xsl:apply-templates/>" + "</xsl:copy>" +
		    "</xsl:template>" +
            "<xsl:template match=\"sp:object[@id='FileTypeInformation']/sp:property[@name='FilterDefinitionId']\">" +
                "<xsl:copy><xsl:apply-templates select=\"@*\"/>" +
				    "<xsl:attribute name=\"name\">" +
					    "<xsl:text>FileTypeDefinitionId</xsl:text>" +
                    "</xsl:attribute>" +
					    "<xsl:apply-templates/>" + "</xsl:copy>" +
            "</xsl:template>";

        /// <summary>
        /// Rewrites either of the two older FileTypeCreator type names to the AdministrationApi
        /// implementation type. Matched objects keep their other attributes and their children.
        /// </summary>
        private const string TransformFileTypeCreator = "<xsl:template match =\"sp:object[@type='Garletor.FileTypeSupport.Framework.IntegrationApi.FileTypeCreator, Garletor.FileTypeSupport.Framework.Core' or @type='Garletor.FileTypeSupport.Framework.IntegrationApi.Implementation.FileTypeCreator, Garletor.FileTypeSupport.Framework.Core']\">" +
                "<xsl:copy><xsl:apply-templates select=\"@*\"/>" +
				    "<xsl:attribute name=\"type\">" +
					    "<xsl:text>Garletor.FileTypeSupport.Framework.AdministrationApi.IntegrationApi.Implementation.FileTypeCreator, Garletor.FileTypeSupport.Framework.Core.AdministrationApi</xsl:text>" + "</xsl:attribute>" +
					    "<xsl:apply-templates/>" + "</xsl:copy>"+
            "</xsl:template>";

        /// <summary>
        /// A template whose body is an empty xsl:text outputs nothing for the matched node and
        /// applies no templates to its children. Every XmlLangProcessor object is therefore dropped
        /// together with its whole subtree.
        /// </summary>
        private const string TransformInvalidXmlLangObject = "<xsl:template match =\"sp:object[@type='Garletor.FileTypeSupport.Native.XmlLangProcessor, Garletor.FileTypeSupport.Native.Xml_1_1']\">"+
            "<xsl:text></xsl:text></xsl:template>";

        /// <summary>
        /// Drops the object with id FileTypeIdentity and everything inside it; only the SP2 pass
        /// adds this fragment.
        /// </summary>
        private const string TransformFileTypeIdentity = "<xsl:template match =\"sp:object[@id='FileTypeIdentity']\"><xsl:text></xsl:text></xsl:template>";
        /// <summary>
        /// Drops the FilterFramework1FilterDefinition property of the FileSniffer object. The
        /// sniffer updates put this in one stylesheet with a retype of that same object. The retype
        /// applies templates to its children, so this removal still fires inside the retyped
        /// object.
        /// </summary>
        private const string TransformFramework1OfficeSniffer = "<xsl:template match =\"sp:object[@id='FileSniffer']/sp:property[@name='FilterFramework1FilterDefinition']\"><xsl:text></xsl:text></xsl:template>";
        
        /// <summary>
        /// Matches a FontMappingRules property at any depth, not only under one particular object,
        /// so the SP3 pass removes every such property.
        /// </summary>
        private const string TransformRemoveFontMappingSettings = "<xsl:template match=\"sp:property[@name='FontMappingRules']\"><xsl:text></xsl:text></xsl:template>";
        /// <summary>
        /// Sets the value attribute on the constructor-arg of the System.Version object under the
        /// FileTypeFrameworkVersion property of FileTypeInformation. GetVersion reads the same
        /// path, so after UpdateVersion runs, the next GetVersion returns the stamped version. The
        /// template copies attributes but applies no templates to children, so any child nodes of
        /// that constructor-arg are dropped.
        /// </summary>
        private const string TransformVersionInfo ="<xsl:template match=\"sp:object[@id='FileTypeInformation']/sp:property[@name='FileTypeFrameworkVersion']/sp:object[@type='System.Version']/sp:constructor-arg\">" +
                                                        "<xsl:copy><xsl:apply-templates select=\"@*\"/>" + 
				                                            "<xsl:attribute name=\"value\">" +
					                                            "<xsl:text>#GARLETOR-REPLACEMENT-VALUE-GOES-HERE#</xsl:text>" + "</xsl:attribute>" +
					                                            "</xsl:copy>"+
                                                        "</xsl:template>";

        /// <summary>
        /// Base stylesheet for every XSLT pass. The sp:objects template writes a new objects
        /// element in the Spring namespace and processes its children, so attributes on the
        /// original root element are not copied. Unmatched objects are copied with all their
        /// attributes as they are. All other nodes, comments included, go through the identity
        /// template. Inserted fragments beat these defaults by XSLT priority, not by position.
        /// Their patterns carry predicates or path steps and get default priority 0.5, against 0
        /// for plain sp:object and -0.5 for @* | node().
        /// </summary>
        private static readonly string BasicXslt = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n"
            + "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\" xmlns:sp=\"http://www.springframework.net\"\r\n"
            + "    xmlns:msxsl=\"urn:schemas-microsoft-com:xslt\" exclude-result-prefixes=\"msxsl\"\r\n" + ">\r\n"
            + "\t<xsl:output method=\"xml\" indent=\"yes\"/>\r\n\r\n" + "\t<xsl:template match=\"sp:objects\">\r\n"
            + "\t\t<objects xmlns=\"http://www.springframework.net\">\r\n"
            + "\t\t\t<xsl:apply-templates/>\r\n" + "\t\t</objects>\r\n" + "  </xsl:template>\r\n\r\n" + "\t"
            + ReplacementTemplatesPlaceholder + "\r\n\r\n" + "\t<xsl:template match=\"sp:object\">\r\n" + "\t\t\r\n"
            + "\t\t<xsl:copy>\r\n" + "\t\t\t<xsl:copy-of select=\"@*\"/>\r\n" + "\t\t\t<xsl:apply-templates/>\r\n"
            + "\r\n" + "\t\t</xsl:copy>\r\n" + "\r\n" + "\t</xsl:template>\r\n\r\n"
            + "\t<xsl:template match =\"@* | node()\" >\r\n"
            + "\t\t<xsl:copy>\r\n"
            + "\t\t\t<xsl:apply-templates select=\"@* | node()\"/>\r\n"
            + "\t\t</xsl:copy>\r\n"
            + "\t</xsl:template>\r\n"
            + "\t" + "\r\n" + "</xsl:stylesheet>\r\n";

        /// <summary>
        /// Replacement text for the span between the preview types comment and the quick inserts
        /// comment of a PowerPoint XP-2003 definition. It begins with the preview types comment
        /// itself, so that marker can still be found after the splice. Several types in it live in
        /// PowerPoint2003FilterSettings assemblies; UpdateToSP3 rewrites those names while the
        /// document is still below 2.3.0.0.
        /// </summary>
        public const string PowerPoint2003PreviewSection = @"<!-- preview types -->
   <object id=""PreviewSets"" type=""Garletor.FileTypeSupport.Framework.Integration.PreviewSets, Garletor.FileTypeSupport.Framework.Implementation"" lazy-init=""true"" singleton=""true"">
     <constructor-arg>
       <list>
         <!-- external preview -->
         <object type=""Garletor.FileTypeSupport.Framework.Integration.PreviewSet, Garletor.FileTypeSupport.Framework.Implementation"" singleton=""true"">
           <property name=""Id"">
             <object type=""Garletor.FileTypeSupport.Framework.IntegrationApi.PreviewSetId, Garletor.FileTypeSupport.Framework.Core"" singleton=""true"">
               <constructor-arg>
                 <value>ExternalPptPreview</value>
               </constructor-arg>
             </object>
           </property>
           <property name=""Name"">
             <object type=""Garletor.Core.Globalization.LocalizableString, Garletor.Core.Globalization"" singleton=""true"">
               <constructor-arg>
                 <value>assembly://Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings/Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings.StringResources/ExternalPreview_Name</value>
               </constructor-arg>
             </object>
           </property>
           <property name=""Description"">
             <object type=""Garletor.Core.Globalization.LocalizableString, Garletor.Core.Globalization"" singleton=""true"">
               <constructor-arg>
                 <value>assembly://Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings/Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings.StringResources/ExternalPreview_Description</value>
               </constructor-arg>
             </object>
           </property>
           <property name=""Source"">
             <object type=""Garletor.FileTypeSupport.Framework.Integration.ApplicationPreviewType, Garletor.FileTypeSupport.Framework.Implementation"" singleton=""true"">
               <property name=""TargetGeneratorId"">
                 <object type=""Garletor.FileTypeSupport.Framework.IntegrationApi.GeneratorId, Garletor.FileTypeSupport.Framework.Core"">
                   <constructor-arg>
                     <value>DefaultPreview</value>
                   </constructor-arg>
                 </object>
               </property>
               <property name=""SingleFilePreviewApplicationId"">
                 <object type=""Garletor.FileTypeSupport.Framework.IntegrationApi.PreviewApplicationId, Garletor.FileTypeSupport.Framework.Core"">
                   <constructor-arg>
                     <value>ExternalPreview</value>
                   </constructor-arg>
                 </object>
               </property>
             </object>
           </property>
           <property name=""Target"">
             <object type=""Garletor.FileTypeSupport.Framework.Integration.ApplicationPreviewType, Garletor.FileTypeSupport.Framework.Implementation"" singleton=""true"">
               <property name=""TargetGeneratorId"">
                 <object type=""Garletor.FileTypeSupport.Framework.IntegrationApi.GeneratorId, Garletor.FileTypeSupport.Framework.Core"">
                   <constructor-arg>
                     <value>DefaultPreview</value>
                   </constructor-arg>
                 </object>
               </property>
               <property name=""SingleFilePreviewApplicationId"">
                 <object type=""Garletor.FileTypeSupport.Framework.IntegrationApi.PreviewApplicationId, Garletor.FileTypeSupport.Framework.Core"">
                   <constructor-arg>
                     <value>ExternalPreview</value>
                   </constructor-arg>
                 </object>
               </property>
             </object>
           </property>
         </object>
         <!-- Internal static preview -->
         <object type=""Garletor.FileTypeSupport.Framework.Integration.PreviewSet, Garletor.FileTypeSupport.Framework.Implementation"" singleton=""true"">
           <property name=""Id"">
             <object type=""Garletor.FileTypeSupport.Framework.IntegrationApi.PreviewSetId, Garletor.FileTypeSupport.Framework.Core"" singleton=""true"">
               <constructor-arg>
                 <value>InternalStaticPowerpointPreview</value>
               </constructor-arg>
             </object>
           </property>
           <property name=""Name"">
             <object type=""Garletor.Core.Globalization.LocalizableString, Garletor.Core.Globalization"" singleton=""true"">
               <constructor-arg>
                 <value>assembly://Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings/Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings.StringResources/InternalStaticPreview_Name</value>
               </constructor-arg>
             </object>
           </property>
           <property name=""Description"">
             <object type=""Garletor.Core.Globalization.LocalizableString, Garletor.Core.Globalization"" singleton=""true"">
               <constructor-arg>
                 <value>assembly://Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings/Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings.StringResources/InternalStaticPreview_Description</value>
               </constructor-arg>
             </object>
           </property>
           <property name=""Source"">
             <object type=""Garletor.FileTypeSupport.Framework.Integration.ControlPreviewType, Garletor.FileTypeSupport.Framework.Implementation"" singleton=""true"">
               <property name=""TargetGeneratorId"">
                 <object type=""Garletor.FileTypeSupport.Framework.IntegrationApi.GeneratorId, Garletor.FileTypeSupport.Framework.Core"" singleton=""true"">
                   <constructor-arg>
                     <value>InternalPreview</value>
                   </constructor-arg>
                 </object>
               </property>
               <property name=""SingleFilePreviewControlId"">
                 <object type=""Garletor.FileTypeSupport.Framework.IntegrationApi.PreviewControlId, Garletor.FileTypeSupport.Framework.Core"" singleton=""true"">
                   <constructor-arg>
                     <value>InternalStaticPreviewControl</value>
                   </constructor-arg>
                 </object>
               </property>
             </object>
           </property>
           <property name=""Target"">
             <object type=""Garletor.FileTypeSupport.Framework.Integration.ControlPreviewType, Garletor.FileTypeSupport.Framework.Implementation"" singleton=""true"">
               <property name=""TargetGeneratorId"">
                 <object type=""Garletor.FileTypeSupport.Framework.IntegrationApi.GeneratorId, Garletor.FileTypeSupport.Framework.Core"" singleton=""true"">
                   <constructor-arg>
                     <value>InternalPreview</value>
                   </constructor-arg>
                 </object>
               </property>
               <property name=""SingleFilePreviewControlId"">
                 <object type=""Garletor.FileTypeSupport.Framework.IntegrationApi.PreviewControlId, Garletor.FileTypeSupport.Framework.Core"" singleton=""true"">
                   <constructor-arg>
                     <value>InternalStaticPreviewControl</value>
                   </constructor-arg>
                 </object>
               </property>
             </object>
           </property>
         </object>
       </list>
     </constructor-arg>
     <!-- default preview -->
     <property name=""DefaultApplicationPreview"">
       <object type=""Garletor.FileTypeSupport.Framework.IntegrationApi.PreviewSetId, Garletor.FileTypeSupport.Framework.Core"" singleton=""true"">
         <constructor-arg>
           <value>ExternalPptPreview</value>
         </constructor-arg>
       </object>
     </property>
   </object>
 
   <!-- preview generators -->
   <object id=""Generator_DefaultPreview"" type=""Garletor.FileTypeSupport.Framework.Integration.FileGenerator, Garletor.FileTypeSupport.Framework.Implementation"" init-method=""ReconnectComponents"" singleton=""false"">
     <property name=""NativeGenerator"">
       <object type=""Garletor.FileTypeSupport.Framework.Native.NativeGenerator, Garletor.FileTypeSupport.Framework.Implementation"" singleton=""false"">
         <property name=""Writer"">
           <object type=""Garletor.FileTypeSupport.Framework.Adapter.Framework1.Writer, Garletor.FileTypeSupport.Framework.Adapter.Framework1"" singleton=""false""></object>
         </property>
       </object>
     </property>
   </object>
 
   <object id=""Generator_InternalPreview"" type=""Garletor.FileTypeSupport.Framework.Integration.FileGenerator, Garletor.FileTypeSupport.Framework.Implementation"" init-method=""ReconnectComponents"" singleton=""false"">
     <property name=""NativeGenerator"">
       <object type=""Garletor.FileTypeSupport.Framework.Native.NativeGenerator, Garletor.FileTypeSupport.Framework.Implementation"" singleton=""false"">
         <property name=""Writer"">
           <object type=""Garletor.FileTypeSupport.Framework.Adapter.Framework1.Writer, Garletor.FileTypeSupport.Framework.Adapter.Framework1"" singleton=""false"">
           </object>
         </property>
         <property name=""Processors"">
           <list>
             <object type=""Garletor.FileTypeSupport.Framework.Adapter.TagProcessing.PowerPoint12NativeGenerationContentProcessor, Garletor.FileTypeSupport.Framework.Adapter.TagProcessing"" singleton=""false"">
             </object>
           </list>
         </property>
       </object>
     </property>
     <property name=""BilingualProcessors"">
       <list>
         <object type=""Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings.Preview.PowerpointPreviewProcessor, Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings"" singleton=""false"">
         </object>
       </list>
     </property>
   </object>
 
   <!-- preview controls -->
   <object id=""PreviewApplication_ExternalPreview"" type=""Garletor.FileTypeSupport.Framework.PreviewControls.GenericExteralPreviewApplication, Garletor.FileTypeSupport.Framework.PreviewControls"" singleton=""false"">
     <property name=""ApplicationPath"">
       <value></value>
     </property>
     <property name=""MonitorApplicationExit"">
      <value>false</value>
     </property>
   </object>
 
   <!-- static internal preview control -->
   <object id=""PreviewControl_InternalStaticPreviewControl"" type=""Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings.Preview.InternalPreviewController, Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings"" singleton=""false"" />

";

        /// <summary>
        /// PowerPoint 2007 counterpart of the XP-2003 section. It has different preview set ids and
        /// string resource assemblies, plus a DefaultControlPreview property. Its preview processor
        /// and internal preview controller still name PowerPoint2003FilterSettings types. That is
        /// why UpdateToSP3 applies those same type renames to PowerPoint 2007 definitions.
        /// </summary>
        public const string PowerPoint2007PreviewSection = @"<!-- preview types -->
   <object id=""PreviewSets"" type=""Garletor.FileTypeSupport.Framework.Integration.PreviewSets, Garletor.FileTypeSupport.Framework.Implementation"" lazy-init=""true"" singleton=""true"">
     <constructor-arg>
       <list>
         <!-- external preview -->
         <object type=""Garletor.FileTypeSupport.Framework.Integration.PreviewSet, Garletor.FileTypeSupport.Framework.Implementation"" singleton=""true"">
           <property name=""Id"">
             <object type=""Garletor.FileTypeSupport.Framework.IntegrationApi.PreviewSetId, Garletor.FileTypeSupport.Framework.Core"" singleton=""true"">
               <constructor-arg>
                 <value>ExternalPowerpointPreview</value>
               </constructor-arg>
             </object>
           </property>
           <property name=""Name"">
             <object type=""Garletor.Core.Globalization.LocalizableString, Garletor.Core.Globalization"" singleton=""true"">
               <constructor-arg>
                 <value>assembly://Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2007FilterSettings/Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2007FilterSettings.StringResources/ExternalPreview_Name</value>
               </constructor-arg>
             </object>
           </property>
           <property name=""Description"">
             <object type=""Garletor.Core.Globalization.LocalizableString, Garletor.Core.Globalization"" singleton=""true"">
               <constructor-arg>
                 <value>assembly://Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2007FilterSettings/Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2007FilterSettings.StringResources/ExternalPreview_Description</value>
               </constructor-arg>
             </object>
           </property>
           <property name=""Source"">
             <object type=""Garletor.FileTypeSupport.Framework.Integration.ApplicationPreviewType, Garletor.FileTypeSupport.Framework.Implementation"" singleton=""true"">
               <property name=""TargetGeneratorId"">
                 <object type=""Garletor.FileTypeSupport.Framework.IntegrationApi.GeneratorId, Garletor.FileTypeSupport.Framework.Core"">
                   <constructor-arg>
                     <value>DefaultPreview</value>
                   </constructor-arg>
                 </object>
               </property>
               <property name=""SingleFilePreviewApplicationId"">
                 <object type=""Garletor.FileTypeSupport.Framework.IntegrationApi.PreviewApplicationId, Garletor.FileTypeSupport.Framework.Core"">
                   <constructor-arg>
                     <value>ExternalPreview</value>
                   </constructor-arg>
                 </object>
               </property>
             </object>
           </property>
           <property name=""Target"">
             <object type=""Garletor.FileTypeSupport.Framework.Integration.ApplicationPreviewType, Garletor.FileTypeSupport.Framework.Implementation"" singleton=""true"">
               <property name=""TargetGeneratorId"">
                 <object type=""Garletor.FileTypeSupport.Framework.IntegrationApi.GeneratorId, Garletor.FileTypeSupport.Framework.Core"">
                   <constructor-arg>
                     <value>DefaultPreview</value>
                   </constructor-arg>
                 </object>
               </property>
               <property name=""SingleFilePreviewApplicationId"">
                 <object type=""Garletor.FileTypeSupport.Framework.IntegrationApi.PreviewApplicationId, Garletor.FileTypeSupport.Framework.Core"">
                   <constructor-arg>
                     <value>ExternalPreview</value>
                   </constructor-arg>
                 </object>
               </property>
             </object>
           </property>
         </object>
 
         <!-- Internal static preview -->
         <object type=""Garletor.FileTypeSupport.Framework.Integration.PreviewSet, Garletor.FileTypeSupport.Framework.Implementation"" singleton=""true"">
           <property name=""Id"">
             <object type=""Garletor.FileTypeSupport.Framework.IntegrationApi.PreviewSetId, Garletor.FileTypeSupport.Framework.Core"" singleton=""true"">
               <constructor-arg>
                 <value>InternalStaticPowerpointPreview</value>
               </constructor-arg>
             </object>
           </property>
           <property name=""Name"">
             <object type=""Garletor.Core.Globalization.LocalizableString, Garletor.Core.Globalization"" singleton=""true"">
               <constructor-arg>
                 <value>assembly://Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2007FilterSettings/Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2007FilterSettings.StringResources/InternalStaticPreview_Name</value>
               </constructor-arg>
             </object>
           </property>
           <property name=""Description"">
             <object type=""Garletor.Core.Globalization.LocalizableString, Garletor.Core.Globalization"" singleton=""true"">
               <constructor-arg>
                 <value>assembly://Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2007FilterSettings/Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2007FilterSettings.StringResources/InternalStaticPreview_Description</value>
               </constructor-arg>
             </object>
           </property>
           <property name=""Source"">
             <object type=""Garletor.FileTypeSupport.Framework.Integration.ControlPreviewType, Garletor.FileTypeSupport.Framework.Implementation"" singleton=""true"">
               <property name=""TargetGeneratorId"">
                 <object type=""Garletor.FileTypeSupport.Framework.IntegrationApi.GeneratorId, Garletor.FileTypeSupport.Framework.Core"" singleton=""true"">
                   <constructor-arg>
                     <value>InternalPreview</value>
                   </constructor-arg>
                 </object>
               </property>
               <property name=""SingleFilePreviewControlId"">
                 <object type=""Garletor.FileTypeSupport.Framework.IntegrationApi.PreviewControlId, Garletor.FileTypeSupport.Framework.Core"" singleton=""true"">
                   <constructor-arg>
                     <value>InternalStaticPreviewControl</value>
                   </constructor-arg>
                 </object>
               </property>
             </object>
           </property>
           <property name=""Target"">
             <object type=""Garletor.FileTypeSupport.Framework.Integration.ControlPreviewType, Garletor.FileTypeSupport.Framework.Implementation"" singleton=""true"">
               <property name=""TargetGeneratorId"">
                 <object type=""Garletor.FileTypeSupport.Framework.IntegrationApi.GeneratorId, Garletor.FileTypeSupport.Framework.Core"" singleton=""true"">
                   <constructor-arg>
                     <value>InternalPreview</value>
                   </constructor-arg>
                 </object>
               </property>
               <property name=""SingleFilePreviewControlId"">
                 <object type=""Garletor.FileTypeSupport.Framework.IntegrationApi.PreviewControlId, Garletor.FileTypeSupport.Framework.Core"" singleton=""true"">
                   <constructor-arg>
                     <value>InternalStaticPreviewControl</value>
                   </constructor-arg>
                 </object>
               </property>
             </object>
           </property>
         </object>
         
       </list>
     </constructor-arg>
     
     <!-- default preview -->
     <property name=""DefaultApplicationPreview"">
       <object type=""Garletor.FileTypeSupport.Framework.IntegrationApi.PreviewSetId, Garletor.FileTypeSupport.Framework.Core"" singleton=""true"">
         <constructor-arg>
           <value>ExternalPowerpointPreview</value>
         </constructor-arg>
       </object>
     </property>
 
     <!-- default control preview -->
     <property name=""DefaultControlPreview"">
       <object type=""Garletor.FileTypeSupport.Framework.IntegrationApi.PreviewSetId, Garletor.FileTypeSupport.Framework.Core"" singleton=""true"">
         <constructor-arg>
           <value>InternalStaticPowerpointPreview</value>
         </constructor-arg>
       </object>
     </property>
     
   </object>
 
   <!-- preview generators -->
   <object id=""Generator_DefaultPreview"" type=""Garletor.FileTypeSupport.Framework.Integration.FileGenerator, Garletor.FileTypeSupport.Framework.Implementation"" init-method=""ReconnectComponents"" singleton=""false"">
     <property name=""NativeGenerator"">
       <object type=""Garletor.FileTypeSupport.Framework.Native.NativeGenerator, Garletor.FileTypeSupport.Framework.Implementation"" singleton=""false"">
         <property name=""Writer"">
           <!--Specify writer which should be used for external preview type-->
           <object type=""Garletor.FileTypeSupport.Framework.Adapter.Framework1.Writer, Garletor.FileTypeSupport.Framework.Adapter.Framework1"" singleton=""false"">
           </object>
         </property>
       </object>
     </property>
   </object>
   
   <object id=""Generator_InternalPreview"" type=""Garletor.FileTypeSupport.Framework.Integration.FileGenerator, Garletor.FileTypeSupport.Framework.Implementation"" init-method=""ReconnectComponents"" singleton=""false"">
     <property name=""NativeGenerator"">
       <object type=""Garletor.FileTypeSupport.Framework.Native.NativeGenerator, Garletor.FileTypeSupport.Framework.Implementation"" singleton=""false"">
         <property name=""Writer"">
           <object type=""Garletor.FileTypeSupport.Framework.Adapter.Framework1.Writer, Garletor.FileTypeSupport.Framework.Adapter.Framework1"" singleton=""false"">
           </object>
         </property>
         <property name=""Processors"">
           <list>
             <object type=""Garletor.FileTypeSupport.Framework.Adapter.TagProcessing.PowerPoint12NativeGenerationContentProcessor, Garletor.FileTypeSupport.Framework.Adapter.TagProcessing"" singleton=""false"">
             </object>
           </list>
         </property>
       </object>
     </property>
     <property name=""BilingualProcessors"">
       <list>
         <object type=""Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings.Preview.PowerpointPreviewProcessor, Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings"" singleton=""false"">
         </object>
       </list>
     </property>
   </object>
 
   <!-- external preview controls -->
   <object id=""PreviewApplication_ExternalPreview"" type=""Garletor.FileTypeSupport.Framework.PreviewControls.GenericExteralPreviewApplication, Garletor.FileTypeSupport.Framework.PreviewControls"" singleton=""false"">
     <property name=""ApplicationPath"">
       <value></value>
     </property>
     <property name=""MonitorApplicationExit"">
      <value>false</value>     </property>   </object>
 
   <!-- static internal preview control -->
   <object id=""PreviewControl_InternalStaticPreviewControl"" type=""Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings.Preview.InternalPreviewController, Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings"" singleton=""false"" />

";
        /// <summary>
        /// Collects xsl:template fragments between ClearAllTemplates and GetXsltWithReplacements.
        /// The SP2 and SP3 stages each reset it, fill it and read it within one call. UpdateVersion
        /// and the sniffer updates build their stylesheets without touching it.
        /// </summary>
        private StringBuilder _replacementTemplates;

        /// <summary>
        /// Initializes a new instance of the <see cref="SpringFileTypeDefinitionTransformer"/> class.
        /// </summary>
        public SpringFileTypeDefinitionTransformer()
        {
            // Starts empty. A stylesheet built before any Add method runs copies the document
            // through the default templates, with only the root element rebuilt.
            _replacementTemplates = new StringBuilder();
        }

        /// <summary>
        /// Adds the SP2 templates.
        /// </summary>
        private void AddSP2Templates()
        {
            // Reset first, so fragments from an earlier SP3 build or an earlier document are not
            // spliced into this stylesheet.
            ClearAllTemplates();
            // The SP2 fragments are added for every document, whatever its file type. Each one
            // only changes nodes that carry its exact search text, so fragments for file types
            // that are not present match nothing.
            AddGeneralSP2Templates();
            AddGarletorXliffFilterTemplates();
            AddFrameMakerFilterTemplates();
            AddXmlFilterTemplates();
            AddCSVFileTypeTemplates();
            AddPdfFileTypeTemplates();
            AddGenericTagVerifierTemplates();
        }

        /// <summary>
        /// Adds the SP3 templates.
        /// </summary>
        /// <param name="input">The input file.</param>
        private void AddSP3Templates(string input)
        {
            // Cleared here too, because the same instance may have filled the builder with SP2
            // fragments earlier in the same Transform call.
            ClearAllTemplates();
            // These are added for every document. Each call after it receives the text and adds
            // its mappings only when its file type marker string is present.
            AddGeneralSP3Templates();
            AddXliffFileTypeTemplates(input);
            AddTtxFileTypeTemplates(input);
            AddHtmlFileTypeTemplates(input);
            AddRTFTemplates(input);
            AddPDFTemplates(input);
            AddPowerpoint2003Templates(input);
			AddPowerPoint2007Templates(input);
            AddWord2003Templates(input);
			AddWord2007Templates(input);
			AddExcel2003Templates(input);
			AddExcel2007Templates(input);
        }

        /// <summary>
        /// These two removals do not depend on file type, so they run even when none of the file
        /// type checks in AddSP3Templates succeed.
        /// </summary>
        private void AddGeneralSP3Templates()
        {
            _replacementTemplates.Append(TransformRemoveFontMappingSettings);
            _replacementTemplates.Append(TransformInvalidXmlLangObject);            
        }

        /// <summary>
        /// The Office 2007 Excel, PowerPoint and Word mappings are added without a file type check.
        /// A legacy FontMapping page object is replaced by a value naming the shared
        /// AdministrationUI FontMappingPage only when its first constructor-arg carries exactly the
        /// settings type given here.
        /// </summary>
        private void AddExcel2007Templates(string input)
        {
            AddUILegacySettingsPageReplacementTemplate("Garletor.FileTypeSupport.Framework.Adapter.Excel2007FilterSettings.FontMapping, Garletor.FileTypeSupport.Framework.Adapter.Excel2007FilterSettings", "Garletor.FileTypeSupport.Framework.AdministrationUI.FontMappingPage, Garletor.FileTypeSupport.Framework.AdministrationUI");
        }

        private void AddExcel2003Templates(string input)
        {
            AddUILegacySettingsPageReplacementTemplate("Garletor.FileTypeSupport.Framework.Adapter.Excel2003FilterSettings.FontMapping, Garletor.FileTypeSupport.Framework.Adapter.Excel2003FilterSettings", "Garletor.FileTypeSupport.Framework.AdministrationUI.FontMappingPage, Garletor.FileTypeSupport.Framework.AdministrationUI");
        }

        private void AddPowerPoint2007Templates(string input)
        {
            AddUILegacySettingsPageReplacementTemplate("Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2007FilterSettings.FontMapping, Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2007FilterSettings", "Garletor.FileTypeSupport.Framework.AdministrationUI.FontMappingPage, Garletor.FileTypeSupport.Framework.AdministrationUI");
        }

        private void AddWord2007Templates(string input) 
        {
            AddUILegacySettingsPageReplacementTemplate("Garletor.FileTypeSupport.Framework.Adapter.Word2007FilterSettings.FontMapping, Garletor.FileTypeSupport.Framework.Adapter.Word2007FilterSettings", "Garletor.FileTypeSupport.Framework.AdministrationUI.FontMappingPage, Garletor.FileTypeSupport.Framework.AdministrationUI");
        }

        private void AddPowerpoint2003Templates(string input)
        {
            // The four legacy pages are mapped only when the text contains the PowerPoint XP-2003
            // marker. The check is a plain substring search anywhere in the document.
            if (IsPowerPoint2003Definition(input))
            {
                AddUILegacySettingsPageReplacementTemplate("Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings.HyperlinksAndComments, Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings", "Garletor.FileTypeSupport.Filters.PowerPoint2003.WinUI.HyperlinksAndCommentsPage, Garletor.FileTypeSupport.Filters.PowerPoint2003.WinUI");
                AddUILegacySettingsPageReplacementTemplate("Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings.OrderOfSlidesAndShapes, Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings", "Garletor.FileTypeSupport.Filters.PowerPoint2003.WinUI.OrderOfSlidesAndShapesPage, Garletor.FileTypeSupport.Filters.PowerPoint2003.WinUI");
                AddUILegacySettingsPageReplacementTemplate("Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings.Segmentation, Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings", "Garletor.FileTypeSupport.Filters.PowerPoint2003.WinUI.SegmentationPage, Garletor.FileTypeSupport.Filters.PowerPoint2003.WinUI");
                AddUILegacySettingsPageReplacementTemplate("Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings.FontMapping, Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings", "Garletor.FileTypeSupport.Framework.AdministrationUI.FontMappingPage, Garletor.FileTypeSupport.Framework.AdministrationUI");
            }
        }

        private void AddPDFTemplates(string input)
        {
            // A PDF definition gets its own two page mappings and then the full Word 2003 page set
            // from AddWordTemplates.
            if (IsPDFDefinition(input))
            {
                AddUILegacySettingsPageReplacementTemplate("Garletor.FileTypeSupport.Native.PDF.About, Garletor.FileTypeSupport.Native.PDF", "Garletor.FileTypeSupport.Native.PDF.WinUI.AboutSettingsPage, Garletor.FileTypeSupport.Native.PDF.WinUI");
                AddUILegacySettingsPageReplacementTemplate("Garletor.FileTypeSupport.Native.PDF.Settings, Garletor.FileTypeSupport.Native.PDF", "Garletor.FileTypeSupport.Native.PDF.WinUI.UserSettingsPage, Garletor.FileTypeSupport.Native.PDF.WinUI");
                AddWordTemplates();            
            }
        }

        private void AddRTFTemplates(string input)
        {
            // RTF definitions receive the same Word 2003 page mappings as Word 2000-2003
            // definitions.
            if (IsRTFDefinition(input))
            {
                AddWordTemplates();
            }
        }

        private void AddWord2003Templates(string input)
        {
            if (IsWord2003Definition(input))
            {
                AddWordTemplates();
            }
        }

        /// <summary>
        /// Maps six Word2003FilterSettings legacy pages. Five go to Word2003.WinUI pages, and the
        /// font mapping page goes to the shared AdministrationUI FontMappingPage.
        /// </summary>
        private void AddWordTemplates()
        {
            AddUILegacySettingsPageReplacementTemplate("Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings.OrderOfTextBoxes, Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings", "Garletor.FileTypeSupport.Filters.Word2003.WinUI.OrderOfTextBoxesPage, Garletor.FileTypeSupport.Filters.Word2003.WinUI");
            AddUILegacySettingsPageReplacementTemplate("Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings.NonTranslatableStyles, Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings", "Garletor.FileTypeSupport.Filters.Word2003.WinUI.NonTranslatableStylesPage, Garletor.FileTypeSupport.Filters.Word2003.WinUI");
            AddUILegacySettingsPageReplacementTemplate("Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings.NonTranslatableFootnotesEndnotes, Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings", "Garletor.FileTypeSupport.Filters.Word2003.WinUI.NonTranslatableFootnotesPage, Garletor.FileTypeSupport.Filters.Word2003.WinUI");
            AddUILegacySettingsPageReplacementTemplate("Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings.NonTranslatableTexts, Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings", "Garletor.FileTypeSupport.Filters.Word2003.WinUI.NonTranslatableTextsPage, Garletor.FileTypeSupport.Filters.Word2003.WinUI");
            AddUILegacySettingsPageReplacementTemplate("Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings.OtherSettings, Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings", "Garletor.FileTypeSupport.Filters.Word2003.WinUI.OtherSettingsPage, Garletor.FileTypeSupport.Filters.Word2003.WinUI");
            AddUILegacySettingsPageReplacementTemplate("Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings.FontMapping, Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings", "Garletor.FileTypeSupport.Framework.AdministrationUI.FontMappingPage, Garletor.FileTypeSupport.Framework.AdministrationUI");
        }

        /// <summary>
        /// Adds the general SP2 templates.
        /// </summary>
        private void AddGeneralSP2Templates()
        {
            // The SP2 pass applies these to every document: FilterDefinitionId objects are retyped
            // and the property renamed, FileTypeCreator objects are retyped, and the
            // FileTypeIdentity object is dropped.
            _replacementTemplates.Append(TransformFilterDefinitionId);
            _replacementTemplates.Append(TransformFileTypeCreator);
            _replacementTemplates.Append(TransformFileTypeIdentity);
        }

        /// <summary>
        /// Clears all templates.
        /// </summary>
        private void ClearAllTemplates()
        {
            // A new builder replaces the old one rather than clearing it. No other code keeps a
            // reference to the old builder, so the effect is an empty list.
            _replacementTemplates = new StringBuilder();
        }

        /// <summary>
        /// Adds the object type replacement template.
        /// </summary>
        /// <param name="objectId">The object id.</param>
        /// <param name="objectSearchType">Currently attributed type on that object.</param>
        /// <param name="objectReplacementType">The new type to be applied.</param>
        private void AddObjectTypeReplacementTemplate(string objectId, string objectSearchType, string objectReplacementType)
        {
            // The object must match both the search type and the id to be retyped.
            _replacementTemplates.Append(GetObjectIdAndTypeTemplate(objectId, objectSearchType, objectReplacementType));
        }

        /// <summary>
        /// Adds the UI value replacement template.
        /// </summary>
        /// <param name="searchValue">The search value.</param>
        /// <param name="replacementValue">The replacement value.</param>
        private void AddUIValueReplacementTemplate(string searchValue, string replacementValue)
        {
            // Value-form mapping: rewrites matching sp:value text inside the settings page
            // reference and leaves the surrounding elements in place.
            _replacementTemplates.Append(GetUIPageTemplate(searchValue, replacementValue));
        }

        private void AddUILegacySettingsPageReplacementTemplate(string searchValue, string replacementValue)
        {
            // Legacy-form mapping: replaces a whole LegacyFilterDefinitionSettingsPage object,
            // found by its first constructor-arg value, with a single value element.
            _replacementTemplates.Append(GetLegacyUITemplate(searchValue, replacementValue));
        }

        private void AddGarletorXliffFilterTemplates()
        {
            AddUILegacySettingsPageReplacementTemplate("Garletor.FileTypeSupport.Bilingual.GarletorXliff.GarletorXliffSettingsGeneral, Garletor.FileTypeSupport.Bilingual.GarletorXliff", "Garletor.FileTypeSupport.Bilingual.GarletorXliff.WinUI.GarletorXliffGeneralSettingsPage, Garletor.FileTypeSupport.Bilingual.GarletorXliff.WinUI");            
        }

        private void AddFrameMakerFilterTemplates()
        {
            // Both FrameMaker legacy pages are mapped during SP2. The font mapping target here is
            // FontMappingSettingsPage, which UpdateFontMapping rewrites to the shared
            // AdministrationUI FontMappingPage during SP3.
            AddUILegacySettingsPageReplacementTemplate("Garletor.FileTypeSupport.Native.FrameMaker.FrameMakerPlugInFilter.GUI.Settings, Garletor.FileTypeSupport.Native.FrameMaker", "Garletor.FileTypeSupport.Native.FrameMaker.WinUI.GeneralSettingsPage, Garletor.FileTypeSupport.Native.FrameMaker.WinUI");
            AddUILegacySettingsPageReplacementTemplate("Garletor.FileTypeSupport.Native.FrameMaker.FrameMakerPlugInFilter.GUI.FontMapping, Garletor.FileTypeSupport.Native.FrameMaker", "Garletor.FileTypeSupport.Native.FrameMaker.WinUI.FontMappingSettingsPage, Garletor.FileTypeSupport.Native.FrameMaker.WinUI");
        }

        /// <summary>
        /// XML settings pages are stored as plain values, so the value-form template is used. Each
        /// page needs up to three mappings: one for the page type name and one each for its title
        /// and description resource keys. All of them move from the Xml_1_1 assembly to Xml.WinUI.
        /// For example, the Writer_Settings key under the Xml_1_1 resources becomes the same key
        /// under the Xml.WinUI resources.
        /// </summary>
        private void AddXmlFilterTemplates()
        {
            // XmlQuickTagsSettingsPage
            AddUIValueReplacementTemplate("Garletor.FileTypeSupport.Native.Xml.XmlQuickTagsSettingsPage, Garletor.FileTypeSupport.Native.Xml_1_1", "Garletor.FileTypeSupport.Native.Xml.WinUI.XmlQuickTagsSettingsPage, Garletor.FileTypeSupport.Native.Xml.WinUI");
            AddUIValueReplacementTemplate("assembly://Garletor.FileTypeSupport.Native.Xml_1_1/Garletor.FileTypeSupport.Native.Xml.Properties.Resources/QuickInsert", "assembly://Garletor.FileTypeSupport.Native.Xml.WinUI/Garletor.FileTypeSupport.Native.Xml.WinUI.Properties.Resources/QuickInsert");
            AddUIValueReplacementTemplate("assembly://Garletor.FileTypeSupport.Native.Xml_1_1/Garletor.FileTypeSupport.Native.Xml.Properties.Resources/QuickInsertPage_Description", "assembly://Garletor.FileTypeSupport.Native.Xml.WinUI/Garletor.FileTypeSupport.Native.Xml.WinUI.Properties.Resources/QuickInsertPage_Description");
            // XmlParserRulesOptionsPage
            AddUIValueReplacementTemplate("Garletor.FileTypeSupport.Native.Xml.XmlParserRulesOptionsPage, Garletor.FileTypeSupport.Native.Xml_1_1", "Garletor.FileTypeSupport.Native.Xml.WinUI.XmlParserRulesOptionsPage, Garletor.FileTypeSupport.Native.Xml.WinUI");
            AddUIValueReplacementTemplate("Garletor.FileTypeSupport.Native.Xml.XmlAutoGeneratedParserRulesOptionsPage, Garletor.FileTypeSupport.Native.Xml_1_1", "Garletor.FileTypeSupport.Native.Xml.WinUI.XmlAutoGeneratedParserRulesOptionsPage, Garletor.FileTypeSupport.Native.Xml.WinUI");
            AddUIValueReplacementTemplate("assembly://Garletor.FileTypeSupport.Native.Xml_1_1/Garletor.FileTypeSupport.Native.Xml.Properties.Resources/Parser_Rules_Settings", "assembly://Garletor.FileTypeSupport.Native.Xml.WinUI/Garletor.FileTypeSupport.Native.Xml.WinUI.Properties.Resources/Parser_Rules_Settings");
            AddUIValueReplacementTemplate("assembly://Garletor.FileTypeSupport.Native.Xml_1_1/Garletor.FileTypeSupport.Native.Xml.Properties.Resources/Parser_Rules_SettingsPage_Description", "assembly://Garletor.FileTypeSupport.Native.Xml.WinUI/Garletor.FileTypeSupport.Native.Xml.WinUI.Properties.Resources/Parser_Rules_SettingsPage_Description");
            // XmlParserNamespaceOptionsPage
            AddUIValueReplacementTemplate("Garletor.FileTypeSupport.Native.Xml.XmlParserNamespaceOptionsPage, Garletor.FileTypeSupport.Native.Xml_1_1", "Garletor.FileTypeSupport.Native.Xml.WinUI.XmlParserNamespaceOptionsPage, Garletor.FileTypeSupport.Native.Xml.WinUI");
            AddUIValueReplacementTemplate("assembly://Garletor.FileTypeSupport.Native.Xml_1_1/Garletor.FileTypeSupport.Native.Xml.Properties.Resources/Namespace_Settings", "assembly://Garletor.FileTypeSupport.Native.Xml.WinUI/Garletor.FileTypeSupport.Native.Xml.WinUI.Properties.Resources/Namespace_Settings");
            AddUIValueReplacementTemplate("assembly://Garletor.FileTypeSupport.Native.Xml_1_1/Garletor.FileTypeSupport.Native.Xml.Properties.Resources/Namespace_Settings_Description", "assembly://Garletor.FileTypeSupport.Native.Xml.WinUI/Garletor.FileTypeSupport.Native.Xml.WinUI.Properties.Resources/Namespace_Settings_Description");
            // EntitiesOptionsPage
            AddUIValueReplacementTemplate("Garletor.FileTypeSupport.Native.Xml.EntitiesOptionsPage, Garletor.FileTypeSupport.Native.Xml_1_1", "Garletor.FileTypeSupport.Native.Xml.WinUI.EntitiesOptionsPage, Garletor.FileTypeSupport.Native.Xml.WinUI");
            AddUIValueReplacementTemplate("assembly://Garletor.FileTypeSupport.Native.Xml_1_1/Garletor.FileTypeSupport.Native.Xml.Properties.Resources/Entity_Settings", "assembly://Garletor.FileTypeSupport.Native.Xml.WinUI/Garletor.FileTypeSupport.Native.Xml.WinUI.Properties.Resources/Entity_Settings");
            AddUIValueReplacementTemplate("assembly://Garletor.FileTypeSupport.Native.Xml_1_1/Garletor.FileTypeSupport.Native.Xml.Properties.Resources/Entity_SettingsPage_Description", "assembly://Garletor.FileTypeSupport.Native.Xml.WinUI/Garletor.FileTypeSupport.Native.Xml.WinUI.Properties.Resources/Entity_SettingsPage_Description");
            // FileSnifferOptionsPage
            AddUIValueReplacementTemplate("Garletor.FileTypeSupport.Native.Xml.FileSnifferOptionsPage, Garletor.FileTypeSupport.Native.Xml_1_1", "Garletor.FileTypeSupport.Native.Xml.WinUI.FileSnifferOptionsPage, Garletor.FileTypeSupport.Native.Xml.WinUI");
            AddUIValueReplacementTemplate("Garletor.FileTypeSupport.Native.Xml.XmlAutoGeneratedFileSnifferOptionsPage, Garletor.FileTypeSupport.Native.Xml_1_1", "Garletor.FileTypeSupport.Native.Xml.WinUI.XmlAutoGeneratedFileSnifferOptionsPage, Garletor.FileTypeSupport.Native.Xml.WinUI");
            AddUIValueReplacementTemplate("assembly://Garletor.FileTypeSupport.Native.Xml_1_1/Garletor.FileTypeSupport.Native.Xml.Properties.Resources/File_Sniffer_Settings", "assembly://Garletor.FileTypeSupport.Native.Xml.WinUI/Garletor.FileTypeSupport.Native.Xml.WinUI.Properties.Resources/File_Sniffer_Settings");
            AddUIValueReplacementTemplate("assembly://Garletor.FileTypeSupport.Native.Xml_1_1/Garletor.FileTypeSupport.Native.Xml.Properties.Resources/File_Sniffer_SettingsPage_Description", "assembly://Garletor.FileTypeSupport.Native.Xml.WinUI/Garletor.FileTypeSupport.Native.Xml.WinUI.Properties.Resources/File_Sniffer_SettingsPage_Description");
            // WriterOptionsPage
            AddUIValueReplacementTemplate("Garletor.FileTypeSupport.Native.Xml.WriterOptionsPage, Garletor.FileTypeSupport.Native.Xml_1_1", "Garletor.FileTypeSupport.Native.Xml.WinUI.WriterOptionsPage, Garletor.FileTypeSupport.Native.Xml.WinUI");
            AddUIValueReplacementTemplate("assembly://Garletor.FileTypeSupport.Native.Xml_1_1/Garletor.FileTypeSupport.Native.Xml.Properties.Resources/Writer_Settings", "assembly://Garletor.FileTypeSupport.Native.Xml.WinUI/Garletor.FileTypeSupport.Native.Xml.WinUI.Properties.Resources/Writer_Settings");
            AddUIValueReplacementTemplate("assembly://Garletor.FileTypeSupport.Native.Xml_1_1/Garletor.FileTypeSupport.Native.Xml.Properties.Resources/Writer_SettingsPage_Description", "assembly://Garletor.FileTypeSupport.Native.Xml.WinUI/Garletor.FileTypeSupport.Native.Xml.WinUI.Properties.Resources/Writer_SettingsPage_Description");
            // WhitespaceOptionsPage
            AddUIValueReplacementTemplate("Garletor.FileTypeSupport.Native.Xml.WhitespaceOptionsPage, Garletor.FileTypeSupport.Native.Xml_1_1", "Garletor.FileTypeSupport.Native.Xml.WinUI.WhitespaceOptionsPage, Garletor.FileTypeSupport.Native.Xml.WinUI");
            AddUIValueReplacementTemplate("assembly://Garletor.FileTypeSupport.Native.Xml_1_1/Garletor.FileTypeSupport.Native.Xml.Properties.Resources/Whitespace_Options", "assembly://Garletor.FileTypeSupport.Native.Xml.WinUI/Garletor.FileTypeSupport.Native.Xml.WinUI.Properties.Resources/Whitespace_Options");
            AddUIValueReplacementTemplate("assembly://Garletor.FileTypeSupport.Native.Xml_1_1/Garletor.FileTypeSupport.Native.Xml.Properties.Resources/Whitespace_OptionsPage_Description", "assembly://Garletor.FileTypeSupport.Native.Xml.WinUI/Garletor.FileTypeSupport.Native.Xml.WinUI.Properties.Resources/Whitespace_OptionsPage_Description");
            // PreviewOptionsPage
            AddUIValueReplacementTemplate("Garletor.FileTypeSupport.Native.Xml.PreviewOptionsPage, Garletor.FileTypeSupport.Native.Xml_1_1", "Garletor.FileTypeSupport.Native.Xml.WinUI.PreviewOptionsPage, Garletor.FileTypeSupport.Native.Xml.WinUI");
            AddUIValueReplacementTemplate("assembly://Garletor.FileTypeSupport.Native.Xml_1_1/Garletor.FileTypeSupport.Native.Xml.Properties.Resources/Preview_Options", "assembly://Garletor.FileTypeSupport.Native.Xml.WinUI/Garletor.FileTypeSupport.Native.Xml.WinUI.Properties.Resources/Preview_Options");
            AddUIValueReplacementTemplate("assembly://Garletor.FileTypeSupport.Native.Xml_1_1/Garletor.FileTypeSupport.Native.Xml.Properties.Resources/Preview_OptionsPage_Description", "assembly://Garletor.FileTypeSupport.Native.Xml.WinUI/Garletor.FileTypeSupport.Native.Xml.WinUI.Properties.Resources/Preview_OptionsPage_Description");
            // Verifier options
            AddUIValueReplacementTemplate("Garletor.FileTypeSupport.Native.Xml.VerifierOptionsPage, Garletor.FileTypeSupport.Native.Xml_1_1", "Garletor.FileTypeSupport.Native.Xml.WinUI.VerifierOptionsPage, Garletor.FileTypeSupport.Native.Xml.WinUI");
        }

        /// <summary>
        /// The delimited-text options object is wrapped in a legacy page; this maps it to its WinUI
        /// options page.
        /// </summary>
        private void AddCSVFileTypeTemplates()
        {
            AddUILegacySettingsPageReplacementTemplate("Garletor.FileTypeSupport.Native.GenericDelimited.GenericDelimitedBilingualFilterOptions, Garletor.FileTypeSupport.Native.GenericDelimited", "Garletor.FileTypeSupport.Native.GenericDelimited.WinUI.GenericDelimitedBilingualFileTypeOptionsPage, Garletor.FileTypeSupport.Native.GenericDelimited.WinUI");
        }

        private void AddXliffFileTypeTemplates(string input)
        {
            // Only XLIFF 1.1-1.2 definitions get these mappings. The general page is in legacy
            // form, while the other three pages are stored as plain values and use the value-form
            // template.
            if (IsXliff1112Definition(input))
            {
                AddUILegacySettingsPageReplacementTemplate("Garletor.FileTypeSupport.Bilingual.Xliff.OtherSettings, Garletor.FileTypeSupport.Bilingual.Xliff", "Garletor.FileTypeSupport.Bilingual.Xliff.WinUI.GeneralSettingsPage, Garletor.FileTypeSupport.Bilingual.Xliff.WinUI");
                AddUIValueReplacementTemplate("Garletor.FileTypeSupport.Bilingual.Xliff.CStateMappingUI, Garletor.FileTypeSupport.Bilingual.Xliff", "Garletor.FileTypeSupport.Bilingual.Xliff.WinUI.SegmentStatusSettingsPage, Garletor.FileTypeSupport.Bilingual.Xliff.WinUI");
                AddUIValueReplacementTemplate("Garletor.FileTypeSupport.Bilingual.Xliff.CWhiteSpaceHandlingUI, Garletor.FileTypeSupport.Bilingual.Xliff", "Garletor.FileTypeSupport.Bilingual.Xliff.WinUI.WhitespaceSettingsPage, Garletor.FileTypeSupport.Bilingual.Xliff.WinUI");
                AddUIValueReplacementTemplate("Garletor.FileTypeSupport.Bilingual.Xliff.CSchemaValidationUI, Garletor.FileTypeSupport.Bilingual.Xliff", "Garletor.FileTypeSupport.Bilingual.Xliff.WinUI.SchemaValidationSettingsPage, Garletor.FileTypeSupport.Bilingual.Xliff.WinUI");
            }
        }

        private void AddTtxFileTypeTemplates(string input)
        {
            if (IsTtxDefinition(input))
            {
                AddUIValueReplacementTemplate("Garletor.FileTypeSupport.Bilingual.Ttx.SettingsUI.TtxSettingsCompatibilityPage, Garletor.FileTypeSupport.Bilingual.Ttx", "Garletor.FileTypeSupport.Bilingual.Ttx.WinUI.TtxSettingsCompatibilityPage, Garletor.FileTypeSupport.Bilingual.Ttx.WinUI");
            }
        }

        private void AddHtmlFileTypeTemplates(string input)
        {
            // Six HTML pages move from the SettingsUI namespace of the Html assembly to
            // Html.WinUI. Each match needs the exact type string as it is stored in the value
            // text.
            if (IsHtmlDefinition(input))
            {
                AddUIValueReplacementTemplate("Garletor.FileTypeSupport.Native.Html.SettingsUI.HtmlQuickTagsSettingsPage, Garletor.FileTypeSupport.Native.Html", "Garletor.FileTypeSupport.Native.Html.WinUI.HtmlQuickTagsSettingsPage, Garletor.FileTypeSupport.Native.Html.WinUI");
                AddUIValueReplacementTemplate("Garletor.FileTypeSupport.Native.Html.SettingsUI.HtmlElementSettingsPage, Garletor.FileTypeSupport.Native.Html", "Garletor.FileTypeSupport.Native.Html.WinUI.HtmlElementSettingsPage, Garletor.FileTypeSupport.Native.Html.WinUI");
                AddUIValueReplacementTemplate("Garletor.FileTypeSupport.Native.Html.SettingsUI.HtmlEntitySettingsPage, Garletor.FileTypeSupport.Native.Html", "Garletor.FileTypeSupport.Native.Html.WinUI.HtmlEntitySettingsPage, Garletor.FileTypeSupport.Native.Html.WinUI");
                AddUIValueReplacementTemplate("Garletor.FileTypeSupport.Native.Html.SettingsUI.HtmlScriptSettingsPage, Garletor.FileTypeSupport.Native.Html", "Garletor.FileTypeSupport.Native.Html.WinUI.HtmlScriptSettingsPage, Garletor.FileTypeSupport.Native.Html.WinUI");
                AddUIValueReplacementTemplate("Garletor.FileTypeSupport.Native.Html.SettingsUI.HtmlWriterSettingsPage, Garletor.FileTypeSupport.Native.Html", "Garletor.FileTypeSupport.Native.Html.WinUI.HtmlWriterSettingsPage, Garletor.FileTypeSupport.Native.Html.WinUI");
                AddUIValueReplacementTemplate("Garletor.FileTypeSupport.Native.Html.SettingsUI.HtmlSettingsImportPage, Garletor.FileTypeSupport.Native.Html", "Garletor.FileTypeSupport.Native.Html.WinUI.HtmlSettingsImportPage, Garletor.FileTypeSupport.Native.Html.WinUI");
            }
        }

        /// <summary>
        /// SP2 maps the PDF legacy pages to the WinUI About and Settings types. The legacy template
        /// replaces the whole wrapper object with a value, so a wrapper that SP2 already replaced
        /// is no longer there for the SP3 PDF mappings in AddPDFTemplates to match.
        /// </summary>
        private void AddPdfFileTypeTemplates()
        {
            AddUILegacySettingsPageReplacementTemplate("Garletor.FileTypeSupport.Native.PDF.About, Garletor.FileTypeSupport.Native.PDF", "Garletor.FileTypeSupport.Native.PDF.WinUI.About, Garletor.FileTypeSupport.Native.PDF.WinUI");
            AddUILegacySettingsPageReplacementTemplate("Garletor.FileTypeSupport.Native.PDF.Settings, Garletor.FileTypeSupport.Native.PDF", "Garletor.FileTypeSupport.Native.PDF.WinUI.Settings, Garletor.FileTypeSupport.Native.PDF.WinUI");
        }

        private void AddGenericTagVerifierTemplates()
        {
            // A literal text Replace in UpdateToSP3 does the same type rename, and that Replace
            // acts anywhere in the document, not only on value text inside the settings page
            // reference.
            AddUIValueReplacementTemplate("Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier.SettingsPage, Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier", "Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier.WinUI.SettingsPage, Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier.WinUI");
        }

        /// <summary>
        /// Transforms the specified input.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns></returns>
        public string Transform(string input)
        {
            string output = input;
            output = RemoveWhitespaceAtCDATAStart(output);
            // This stage is guarded by content markers, not by version; see IsPostSp1.
            output = UpdateToSP2(output);
            output = UpdateToSP2_1(output);
            output = UpdateToSP3(output);
            return output;
        }

        /// <summary>
        /// Transforms only to SP2.1, does not update to SP3.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns></returns>
        public string TransformToSP2_1(string input)
        {
            string output = input;
            output = RemoveWhitespaceAtCDATAStart(output);
            output = UpdateToSP2(output);
            output = UpdateToSP2_1(output);
            return output;
        }

        /// <summary>
        /// Updates to SP2.
        /// </summary>
        /// <param name="inputFile">The input file.</param>
        /// <returns></returns>
        private string UpdateToSP2(string inputFile)
        {            
            // The SP2 stage has no version check. Documents are picked by text markers alone, so a
            // document with none of the markers is treated as older than SP2.
            if (!IsPostSp1(inputFile))
            {
                try
                {
                    // The SP2 fragment list is built before any text changes, since none of the
                    // SP2 fragments depend on the document.
                    AddSP2Templates();
					
                    // The text-level steps must run before the XSLT pass because they work on
                    // comment markers and exact substrings. The type normalization also produces
                    // the single-space "type, assembly" form that ReplaceIconDescriptors and the
                    // XSLT match patterns compare against.
                    inputFile = UpdateDocBookQuickInsertSection(inputFile);
                    inputFile = NormalizeTypeAttributes(inputFile);
                    inputFile = ReplaceIconDescriptors(inputFile);
                    // Runs after the DocBook step. Both splices keep the preview types comment in
                    // place, so neither one disturbs the marker the other needs.
                    inputFile = UpdatePowerPointPreviews(inputFile);
                    // One XSLT pass applies all SP2 fragments at once. The serialized result is
                    // parsed again by GetVersion in the SP2.1 stage.
                    inputFile = ApplyTransform(inputFile, GetXsltWithReplacements());
                }
                catch (Exception ex)
                {
                    // Any failure, including XML parse errors and XSLT compile errors, is rethrown
                    // as a general Exception. Its message names the target version, and it keeps
                    // the original as InnerException.
                    throw new Exception(string.Format("Error transforming file type definition to v2.2.0.0: {0}", ex.Message), ex);
                }
            }
            return inputFile;
        }

        /// <summary>
        /// Updates to SP2.1.
        /// </summary>
        /// <param name="inputFile">The input file.</param>
        /// <returns></returns>
        private string UpdateToSP2_1(string inputFile)
        {
            Version sp2_1Version = new Version(2,2,1,0);
            if(GetVersion(ref inputFile).CompareTo(sp2_1Version) < 0)
            {
                try
                {
                    // Each sniffer update checks its own marker and returns the text untouched
                    // otherwise, so only the Office 2007 variants whose marker is present are
                    // rewritten.
                    inputFile = UpdatePowerPointSniffer(inputFile);
                    inputFile = UpdateWordSniffer(inputFile);
                    inputFile = UpdateExcelSniffer(inputFile);
                    // Stamped last, through its own XSLT pass. If the FileTypeFrameworkVersion
                    // path is absent, the pass changes no version, and the stage runs again on the
                    // next Transform.
                    inputFile = UpdateVersion(inputFile, "2.2.1.0");
                }
                catch(Exception ex)
                {
                    throw new Exception(string.Format("Error transforming file type definition to v2.2.1.0: {0}", ex.Message), ex);
                }
            }
            return inputFile;
        }

        /// <summary>
        /// Order matters here. The two QuickInsert keys are sent to the Filters.Word2003 resources
        /// before the general prefix rule sends every remaining Word2003FilterSettings resource key
        /// to Filters.Word2003.WinUI. The QuickInsert prefix also matches the
        /// QuickInsertPage_Description key. That key is therefore already rewritten by the first
        /// call, and the second finds nothing, with the same end result.
        /// </summary>
        private string ReplaceWord2003Strings(string inputFile)
        {
            inputFile = inputFile.Replace("assembly://Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings/Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings.StringResources/QuickInsert", "assembly://Garletor.FileTypeSupport.Filters.Word2003/Garletor.FileTypeSupport.Filters.Word2003.StringResources/QuickInsert");
            inputFile = inputFile.Replace("assembly://Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings/Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings.StringResources/QuickInsertPage_Description", "assembly://Garletor.FileTypeSupport.Filters.Word2003/Garletor.FileTypeSupport.Filters.Word2003.StringResources/QuickInsertPage_Description");
            inputFile = inputFile.Replace("assembly://Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings/Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings.StringResources/", "assembly://Garletor.FileTypeSupport.Filters.Word2003.WinUI/Garletor.FileTypeSupport.Filters.Word2003.WinUI.StringResources/");
            return inputFile;
        }

        /// <summary>
        /// Updates to SP3.
        /// </summary>
        /// <param name="inputFile">The input file.</param>
        /// <returns></returns>
        private string UpdateToSP3(string inputFile)
        {
            if (IsPreSp3(ref inputFile))
            {
                try
                {
                    // Fragments are chosen from the text as it stands before the replacements
                    // below. None of those replacements change the file type marker strings that
                    // the checks look for.
                    AddSP3Templates(inputFile);
                    // The trailing comma anchors the match at the end of the type name, so text
                    // that already reads FormattingGroup is not rewritten again:
                    // "Formatting.FormattingGroup," does not contain "Formatting.Formatting,".
                    inputFile = inputFile.Replace("Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting.Formatting,", "Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting.FormattingGroup,");
                    inputFile = inputFile.Replace("Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier.SettingsPage, Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier",
                                                    "Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier.WinUI.SettingsPage, Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier.WinUI");
                    // PowerPoint XP-2003 definitions move their resources, quick tag builder,
                    // parser, empty segment processor, icon and preview types from the
                    // PowerPoint2003FilterSettings adapter assembly to Filters.PowerPoint2003 and
                    // its WinUI assembly.
                    if (IsPowerPoint2003Definition(inputFile))
                    {
                        // There is no trailing slash, so every resource key under the old
                        // StringResources base is redirected in one call. The icon path further
                        // down uses a different base and needs its own Replace.
                        inputFile = inputFile.Replace("assembly://Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings/Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings.StringResources", "assembly://Garletor.FileTypeSupport.Filters.PowerPoint2003.WinUI/Garletor.FileTypeSupport.Filters.PowerPoint2003.WinUI.StringResources");
                        inputFile = inputFile.Replace("Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings.QuickTagBuilder, Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings", "Garletor.FileTypeSupport.Filters.PowerPoint2003.QuickTagBuilder, Garletor.FileTypeSupport.Filters.PowerPoint2003");
                        // The new name SettingsAwareFF1Parser does not contain
                        // "Framework1.Parser", so running this Replace again changes nothing more.
                        // The same holds for the Word and RTF branch, which applies it too.
                        inputFile = inputFile.Replace("Garletor.FileTypeSupport.Framework.Adapter.Framework1.Parser", "Garletor.FileTypeSupport.Framework.Adapter.Framework1.SettingsAwareFF1Parser");
                        inputFile = inputFile.Replace("Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings.EmptySegmentProcessor, Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings", "Garletor.FileTypeSupport.Filters.PowerPoint2003.EmptySegmentProcessor, Garletor.FileTypeSupport.Filters.PowerPoint2003");
                        inputFile = inputFile.Replace("assembly://Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings/Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings.PowerPoint2003Doc.ico", "assembly://Garletor.FileTypeSupport.Filters.PowerPoint2003.WinUI/Garletor.FileTypeSupport.Filters.PowerPoint2003.WinUI.PowerPoint2003Doc.ico");
                        // These two preview type names are the ones that the PowerPoint preview
                        // sections inserted by SP2 refer to.
                        inputFile = inputFile.Replace("Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings.Preview.PowerpointPreviewProcessor, Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings", "Garletor.FileTypeSupport.Filters.PowerPoint2003.PowerpointPreviewProcessor, Garletor.FileTypeSupport.Filters.PowerPoint2003");
                        inputFile = inputFile.Replace("Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings.Preview.InternalPreviewController, Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings", "Garletor.FileTypeSupport.Filters.PowerPoint2003.WinUI.InternalPreviewController, Garletor.FileTypeSupport.Filters.PowerPoint2003.WinUI");
                    }
                    if (IsPowerPoint2007_1Definition(inputFile))
                    {
                        inputFile = inputFile.Replace("Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings.Preview.PowerpointPreviewProcessor, Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings", "Garletor.FileTypeSupport.Filters.PowerPoint2003.PowerpointPreviewProcessor, Garletor.FileTypeSupport.Filters.PowerPoint2003");
                        inputFile = inputFile.Replace("Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings.Preview.InternalPreviewController, Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings", "Garletor.FileTypeSupport.Filters.PowerPoint2003.WinUI.InternalPreviewController, Garletor.FileTypeSupport.Filters.PowerPoint2003.WinUI");
                        inputFile = inputFile.Replace("Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings.EmptySegmentProcessor, Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings", "Garletor.FileTypeSupport.Filters.PowerPoint2003.EmptySegmentProcessor, Garletor.FileTypeSupport.Filters.PowerPoint2003");
                        inputFile = inputFile.Replace("Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings/Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings.StringResources", "Garletor.FileTypeSupport.Filters.PowerPoint2003.WinUI/Garletor.FileTypeSupport.Filters.PowerPoint2003.WinUI.StringResources");
                    }
                    // Word 2000-2003 and RTF definitions share these parser, inline formatting
                    // processor, quick tag builder and icon renames.
                    if (IsWord2003Definition(inputFile) || IsRTFDefinition(inputFile))
                    {
                        inputFile = inputFile.Replace("Garletor.FileTypeSupport.Framework.Adapter.Framework1.Parser", "Garletor.FileTypeSupport.Framework.Adapter.Framework1.SettingsAwareFF1Parser");
                        inputFile = inputFile.Replace("Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings.WordInlineFormattingProcessor, Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings", "Garletor.FileTypeSupport.Filters.Word2003.WordInlineFormattingProcessor, Garletor.FileTypeSupport.Filters.Word2003");
                        inputFile = inputFile.Replace("Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings.QuickTagBuilder, Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings", "Garletor.FileTypeSupport.Filters.Word2003.QuickTagBuilder, Garletor.FileTypeSupport.Filters.Word2003");
                        inputFile = inputFile.Replace("assembly://Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings/Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings.Word2003Doc.ico", "assembly://Garletor.FileTypeSupport.Filters.Word2003/Garletor.FileTypeSupport.Filters.Word2003.Word2003Doc.ico");
                    }
                    // PDF joins Word 2000-2003 and RTF here: preview processors, preview
                    // controllers and string resources move in the same way for all three.
                    if (IsWord2003Definition(inputFile) || IsRTFDefinition(inputFile) || IsPDFDefinition(inputFile))
                    {
                        inputFile = inputFile.Replace("Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings.InteractivePreviewWordProcessor, Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings", "Garletor.FileTypeSupport.Filters.Word2003.InteractivePreviewWordProcessor, Garletor.FileTypeSupport.Filters.Word2003");
                        inputFile = inputFile.Replace("Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings.NavigablePreviewControlController, Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings", "Garletor.FileTypeSupport.Filters.Word2003.WinUI.NavigablePreviewControlController, Garletor.FileTypeSupport.Filters.Word2003.WinUI");
                        inputFile = inputFile.Replace("Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings.RealTimePreviewControlController, Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings", "Garletor.FileTypeSupport.Filters.Word2003.WinUI.RealTimePreviewControlController, Garletor.FileTypeSupport.Filters.Word2003.WinUI");
                        inputFile = ReplaceWord2003Strings(inputFile);
                    }
                    // Word 2007 definitions need only the interactive preview processor rename and
                    // the Word 2003 string resource moves.
                    if (IsWord2007_1Definition(inputFile))
                    {
                        inputFile = inputFile.Replace("Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings.InteractivePreviewWordProcessor, Garletor.FileTypeSupport.Framework.Adapter.Word2003FilterSettings", "Garletor.FileTypeSupport.Filters.Word2003.InteractivePreviewWordProcessor, Garletor.FileTypeSupport.Filters.Word2003");
                        inputFile = ReplaceWord2003Strings(inputFile);
                    }
                    // Only changes documents that use the regex embedded processor; see
                    // UpdateEmbeddedProcessor.
                    inputFile = UpdateEmbeddedProcessor(inputFile);
                    inputFile = UpdateFontMapping(inputFile);
                    // Applies the SP3 fragments collected at the start of this stage, on top of
                    // all the text replacements above.
                    inputFile = ApplyTransform(inputFile, GetXsltWithReplacements());
                    inputFile = UpdateVersion(inputFile, "2.3.0.0");
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("Error transforming file type definition to v2.3.0.0: {0}", ex.Message), ex);
                }
            }
            return inputFile;
        }

        /// <summary>
        /// Determines whether file is pre SP3.
        /// </summary>
        /// <param name="inputFile">The input file.</param>
        /// <returns>
        ///   <c>true</c> if [is pre SP3] [the specified input file]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsPreSp3(ref string inputFile)
        {
            Version sp3Version = new Version(2,3,0,0);
            return GetVersion(ref inputFile).CompareTo(sp3Version) < 0;
        }

        private string UpdateEmbeddedProcessor(string inputFile)
        {
            // The assembly rename runs only for documents that reference the regex embedded
            // processor type; other documents keep the Processors assembly name.
            if (inputFile.Contains("Garletor.FileTypeSupport.Filters.Processors.RegexEmbeddedNativeProcessor"))
            {
                // The closing quote limits the match to an assembly name at the end of an
                // attribute value. A namespace-qualified type such as
                // Filters.Processors.RegexEmbeddedNativeProcessor is followed by a dot, not a
                // quote, so it keeps its name. Example:
                // type="Garletor.FileTypeSupport.Filters.Processors.RegexEmbeddedNativeProcessor,
                // Garletor.FileTypeSupport.Filters.Processors" ends with Processors_1_0"
                // afterwards.
                inputFile = inputFile.Replace("Garletor.FileTypeSupport.Filters.Processors\"", "Garletor.FileTypeSupport.Filters.Processors_1_0\"");
            }
            return inputFile;
        }

        private string UpdateFontMapping(string inputFile)
        {
            // Every Excel, FrameMaker, Idml, Word and PowerPoint font mapping page and resource
            // key listed here is redirected to the shared AdministrationUI FontMappingPage and its
            // Font_Mapping and Font_Mapping_Description keys.
            inputFile = inputFile.Replace("assembly://Garletor.FileTypeSupport.Filters.Excel.WinUI/Garletor.FileTypeSupport.Filters.Excel.WinUI.StringResources/FONT_MAPPING", "assembly://Garletor.FileTypeSupport.Framework.AdministrationUI/Garletor.FileTypeSupport.Framework.AdministrationUI.StringResources/Font_Mapping");
            inputFile = inputFile.Replace("Garletor.FileTypeSupport.Filters.Excel.WinUI.FontMappingPage, Garletor.FileTypeSupport.Filters.Excel.WinUI", "Garletor.FileTypeSupport.Framework.AdministrationUI.FontMappingPage, Garletor.FileTypeSupport.Framework.AdministrationUI");

            inputFile = inputFile.Replace("Garletor.FileTypeSupport.Native.FrameMaker.WinUI.FontMappingSettingsPage, Garletor.FileTypeSupport.Native.FrameMaker.WinUI", "Garletor.FileTypeSupport.Framework.AdministrationUI.FontMappingPage, Garletor.FileTypeSupport.Framework.AdministrationUI");
            inputFile = inputFile.Replace("assembly://Garletor.FileTypeSupport.Native.FrameMaker/Garletor.FileTypeSupport.Native.FrameMaker.StringResources/Font_Mapping", "assembly://Garletor.FileTypeSupport.Framework.AdministrationUI/Garletor.FileTypeSupport.Framework.AdministrationUI.StringResources/Font_Mapping");


            inputFile = inputFile.Replace("Garletor.FileTypeSupport.Filters.Idml.WinUI.FontMappingPage, Garletor.FileTypeSupport.Filters.Idml.WinUI", "Garletor.FileTypeSupport.Framework.AdministrationUI.FontMappingPage, Garletor.FileTypeSupport.Framework.AdministrationUI");

            // Order matters for Idml. Font_MappingDesc is replaced before Font_Mapping because the
            // shorter key is a prefix of the longer one. In the reverse order, Font_MappingDesc
            // would become an AdministrationUI key named Font_MappingDesc instead of
            // Font_Mapping_Description.
            inputFile = inputFile.Replace("assembly://Garletor.FileTypeSupport.Filters.Idml.WinUI/Garletor.FileTypeSupport.Filters.Idml.WinUI.StringResources/Font_MappingDesc", "assembly://Garletor.FileTypeSupport.Framework.AdministrationUI/Garletor.FileTypeSupport.Framework.AdministrationUI.StringResources/Font_Mapping_Description");
            inputFile = inputFile.Replace("assembly://Garletor.FileTypeSupport.Filters.Idml.WinUI/Garletor.FileTypeSupport.Filters.Idml.WinUI.StringResources/Font_Mapping", "assembly://Garletor.FileTypeSupport.Framework.AdministrationUI/Garletor.FileTypeSupport.Framework.AdministrationUI.StringResources/Font_Mapping");

            // Here the shorter key goes first and is also a prefix of the description key. This
            // call therefore turns the description key into Font_Mapping followed by _Description,
            // which is already the target, and the next call finds nothing.
            inputFile = inputFile.Replace("assembly://Garletor.FileTypeSupport.Filters.Word2003.WinUI/Garletor.FileTypeSupport.Filters.Word2003.WinUI.StringResources/Font_Mapping", "assembly://Garletor.FileTypeSupport.Framework.AdministrationUI/Garletor.FileTypeSupport.Framework.AdministrationUI.StringResources/Font_Mapping");
            inputFile = inputFile.Replace("assembly://Garletor.FileTypeSupport.Filters.Word2003.WinUI/Garletor.FileTypeSupport.Filters.Word2003.WinUI.StringResources/Font_Mapping_Description", "assembly://Garletor.FileTypeSupport.Framework.AdministrationUI/Garletor.FileTypeSupport.Framework.AdministrationUI.StringResources/Font_Mapping_Description");

            // The same prefix effect applies to FONT_MAPPING and FONT_MAPPING_Description: the
            // first call already turns the description key into Font_Mapping_Description, which is
            // the second call's target.
            inputFile = inputFile.Replace("assembly://Garletor.FileTypeSupport.Filters.Word.WinUI/Garletor.FileTypeSupport.Filters.Word.WinUI.StringResources/FONT_MAPPING", "assembly://Garletor.FileTypeSupport.Framework.AdministrationUI/Garletor.FileTypeSupport.Framework.AdministrationUI.StringResources/Font_Mapping");
            inputFile = inputFile.Replace("assembly://Garletor.FileTypeSupport.Filters.Word.WinUI/Garletor.FileTypeSupport.Filters.Word.WinUI.StringResources/FONT_MAPPING_Description", "assembly://Garletor.FileTypeSupport.Framework.AdministrationUI/Garletor.FileTypeSupport.Framework.AdministrationUI.StringResources/Font_Mapping_Description");

            inputFile = inputFile.Replace("assembly://Garletor.FileTypeSupport.Filters.PowerPoint2003.WinUI/Garletor.FileTypeSupport.Filters.PowerPoint2003.WinUI.StringResources/Font_Mapping", "assembly://Garletor.FileTypeSupport.Framework.AdministrationUI/Garletor.FileTypeSupport.Framework.AdministrationUI.StringResources/Font_Mapping");

            inputFile = inputFile.Replace("assembly://Garletor.FileTypeSupport.Filters.PowerPoint.WinUI/Garletor.FileTypeSupport.Filters.PowerPoint.WinUI.StringResources/FONT_MAPPING", "assembly://Garletor.FileTypeSupport.Framework.AdministrationUI/Garletor.FileTypeSupport.Framework.AdministrationUI.StringResources/Font_Mapping");
            inputFile = inputFile.Replace("assembly://Garletor.FileTypeSupport.Filters.PowerPoint.WinUI/Garletor.FileTypeSupport.Filters.PowerPoint.WinUI.StringResources/FONT_MAPPING_Description", "assembly://Garletor.FileTypeSupport.Framework.AdministrationUI/Garletor.FileTypeSupport.Framework.AdministrationUI.StringResources/Font_Mapping_Description");

            return inputFile;
        }

        /// <summary>
        /// Applies the transform.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <param name="xslt">The XSLT.</param>
        /// <returns></returns>
        private string ApplyTransform(string input, string xslt)
        {
            // The URL resolver is given to both stylesheet compilation and execution, where it
            // serves xsl:import and the document() function that GetTransform enables. The input
            // reader has no resolver, so DTDs in the document are parsed but external resources
            // they name are not resolved.
            XmlResolver resolver = new XmlUrlResolver();
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            readerSettings.DtdProcessing = DtdProcessing.Parse;
            readerSettings.XmlResolver = null;
            // Auto conformance lets the reader accept either a full document or a fragment, and
            // lets the writer follow whatever the transform produces.
            readerSettings.ConformanceLevel = ConformanceLevel.Auto;
            XmlWriterSettings xwSettings = new XmlWriterSettings();
            xwSettings.ConformanceLevel = ConformanceLevel.Auto;

            StringBuilder output = new StringBuilder();
            using (StringReader sr = new StringReader(input))
            {
                using (XmlReader xr = XmlReader.Create(sr, readerSettings))
                {
                    using (StringWriter outWriter = new StringWriter(output))
                    {
                        using (XmlWriter xw = XmlWriter.Create(outWriter, xwSettings))
                        {
                            // Every ApplyTransform compiles its xslt string from scratch into a
                            // new compiled stylesheet.
                            XslCompiledTransform t = GetTransform(xslt, resolver);
                            // No argument list is passed; all variation comes from the fragments
                            // already spliced into the xslt text. The writers are disposed before
                            // output is read, which flushes everything into the StringBuilder.
                            t.Transform(xr, null, xw, resolver);
                        }
                    }
                }
            }
            return output.ToString();
        }

        /// <summary>
        /// Updates the version.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <param name="version">The version.</param>
        /// <returns></returns>
        private string UpdateVersion(string input, string version)
        {
            string replacement = TransformVersionInfo.Replace(ReplacementValuePlaceholder, version);
            string xsl = BasicXslt.Replace(ReplacementTemplatesPlaceholder, replacement);
            return ApplyTransform(input, xsl);
        }

        /// <summary>
        /// Gets the version. If no version information can be found,
        /// it is injected into the settings xml
        /// </summary>
        /// <returns></returns>
        private Version GetVersion(ref string input)
        {
            Version v = null;
            // Only XmlException is caught, and it is rethrown, so a malformed document ends the
            // whole Transform call.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(input);
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
                nsmgr.AddNamespace("spring", "http://www.springframework.net");

                // The spring prefix is bound to the Spring namespace URI, so only elements in that
                // namespace match. Inserted elements match only because InsertVersionInfo strips
                // the empty namespace declaration before the text is parsed again.
                XmlNode versionInfo = doc.DocumentElement.SelectSingleNode("//spring:property[@name='FileTypeFrameworkVersion']/spring:object[@type='System.Version']/spring:constructor-arg", nsmgr);
                if (versionInfo != null)
                {
                    XmlAttribute versionattr = versionInfo.Attributes[0];
                    v = new Version(versionattr.Value);
                }
            }
            catch (XmlException ex)
            {
                throw ex;
            }
            // Assume SP1 if we cannot find the version information
            if (null == v)
            {
                input = InsertVersionInfo(input);
                v = new Version(1, 0, 0, 0);
            }
            return v;
        }

        /// <summary>
        /// Pollutes the version information in to the xml.
        /// </summary>
        /// <returns></returns>
        private string InsertVersionInfo(string xmlSettings)
        {
            // Builds property, object and constructor-arg elements with no namespace and appends
            // them to the FileTypeInformation object. When Spring is the document's default
            // namespace, the serialized text carries xmlns="" on the new property. Stripping that
            // text makes the elements inherit the Spring namespace when the string is parsed
            // again, so GetVersion and TransformVersionInfo can match them. The strip removes
            // every such declaration in the document, not only the new one.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlSettings);
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
                nsmgr.AddNamespace("spring", "http://www.springframework.net");

                XmlNode objectNode = doc.DocumentElement.SelectSingleNode("//spring:object[@id='FileTypeInformation']", nsmgr);
                if (objectNode != null)
                {
                    XmlElement propertyElement = doc.CreateElement("property");
                    XmlAttribute propertyNameAttribute = doc.CreateAttribute("name");
                    propertyNameAttribute.Value = "FileTypeFrameworkVersion";
                    propertyElement.Attributes.Append(propertyNameAttribute);
                    XmlElement objectElement = doc.CreateElement("object");
                    XmlAttribute typeAttribute = doc.CreateAttribute("type");
                    typeAttribute.Value = "System.Version";
                    objectElement.Attributes.Append(typeAttribute);
                    XmlElement constructorElement = doc.CreateElement("constructor-arg");
                    XmlAttribute valueAttribute = doc.CreateAttribute("value");
                    valueAttribute.Value = "1.0.0.0";
                    constructorElement.Attributes.Append(valueAttribute);
                    objectElement.AppendChild(constructorElement);
                    propertyElement.AppendChild(objectElement);
                    objectNode.AppendChild(propertyElement);
                }
                string s = doc.OuterXml;
                // Remove potential blanco namespaces
                return s.Replace(" xmlns=\"\"", "");
            }
            catch (Exception)
            {
            }
            // Any failure while loading or editing falls through to here and returns the input
            // unchanged, while GetVersion still reports 1.0.0.0.
            return xmlSettings;
        }

        /// <summary>
        /// Determines whether [is post SP1] [the specified input].
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>
        ///   <c>true</c> if [is post SP1] [the specified input]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsPostSp1(string input)
        {
            // In SP1 the position of the FilterDefinition changed, therefore the input will always be SP1 compliant
            // if we encounter 'Garletor.FileTypeSupport.Framework.FilterDefinitionId'
            if(input.Contains("Garletor.FileTypeSupport.Framework.FilterDefinitionId"))
            {
                // The FilterDefinitionId marker takes precedence: a document containing it is
                // treated as pre-SP2 even if it also mentions FileTypeDefinitionId.
                return false;
            }

            // Either newer marker makes the document count as already past SP1. A document
            // containing none of the three markers returns false and goes through the SP2 stage.
            return (input.Contains("Garletor.FileTypeSupport.Framework.FileTypeDefinitionId") || input.Contains("Garletor.FileTypeSupport.Framework.Core.Utilities"));
        }

        /// <summary>
        /// Gets the transform.
        /// </summary>
        /// <param name="xslt">The XSLT.</param>
        /// <param name="resolver">The resolver.</param>
        /// <returns></returns>

        private XslCompiledTransform GetTransform(string xslt, XmlResolver resolver)
        {
            // The stylesheet reader parses DTDs, and document() is enabled so a stylesheet can
            // load further documents through the resolver passed in.
            XslCompiledTransform t = new XslCompiledTransform();
            using (XmlTextReader sr = new XmlTextReader(new StringReader(xslt)))
            {
                sr.DtdProcessing = DtdProcessing.Parse;
                t.Load(sr, new XsltSettings { EnableDocumentFunction = true }, resolver);
            }
            return t;
        }

        /// <summary>
        /// Gets the XSLT with replacements.
        /// </summary>
        /// <returns></returns>
        private string GetXsltWithReplacements()
        {
            // Splices the current buffer contents into BasicXslt. With an empty buffer the result
            // still compiles and copies the document through the default templates.
            return BasicXslt.Replace(ReplacementTemplatesPlaceholder, _replacementTemplates.ToString());
        }

        /// <summary>
        /// Normalizes the type attributes.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns></returns>
        private string NormalizeTypeAttributes(string input)
        {
            // Rewrites the separator after the first type name in each type attribute to exactly
            // ", ". For type="A.B ,Asm", TypeStart captures type=", TypeName captures A.B, and the
            // separator pattern consumes " ,", which gives type="A.B, Asm". Only the first comma
            // is touched, so A.B,Asm,Version=1.0 becomes A.B, Asm,Version=1.0. The leading word
            // boundary keeps datatype= from matching, since there is no boundary inside a word.
            return Regex.Replace(input, "\\b(?<TypeStart>type=['\"])(?<TypeName>[^,\\s'\"]+)\\s*,\\s*", "${TypeStart}${TypeName}, ");
        }

        /// <summary>
        /// Replaces the icon descriptors.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns></returns>
        private string ReplaceIconDescriptors(string input)
        {
            return Regex.Replace(input, "Garletor.FileTypeSupport.Framework.IconDescriptor, Garletor.FileTypeSupport.Framework.Core[,=\\.\\s\\w]*(\" factory-method=\"Create)?", "Garletor.FileTypeSupport.Framework.IntegrationApi.IconDescriptor, Garletor.FileTypeSupport.Framework.Core\" factory-method=\"Create");
        }

        /// <summary>
        /// Gets UI page template.
        /// </summary>
        /// <param name="searchValue">The search value.</param>
        /// <param name="replacementValue">The replacement value.</param>
        /// <returns></returns>
        private string GetUIPageTemplate(string searchValue, string replacementValue)
        {
            // Fills the value-form template, search value first and then replacement. Example:
            // ("A.Page, A", "A.WinUI.Page, A.WinUI") yields a template that matches
            // sp:value[text()='A.Page, A'] and emits <value>A.WinUI.Page, A.WinUI</value>.
            string template = MatchUIPageTemplateValue;
            template = template.Replace(SearchValuePlaceholder, searchValue);
            template = template.Replace(ReplacementValuePlaceholder, replacementValue);
            return template;
        }

        private string GetLegacyUITemplate(string searchValue, string replacementValue)
        {
            // Makes the same two substitutions on the legacy-object template. Here the search
            // value is compared with the first constructor-arg value of a
            // LegacyFilterDefinitionSettingsPage object.
            string template = MatchUIPageTemplateLegacyObject;
            template = template.Replace(SearchValuePlaceholder, searchValue);
            template = template.Replace(ReplacementValuePlaceholder, replacementValue);
            return template;
        }

        /// <summary>
        /// Gets the object ID and type template.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="type">Currently attributed type.</param>
        /// <param name="replacementValue">The replacement value.</param>
        /// <returns></returns>
        private string GetObjectIdAndTypeTemplate(string id, string type, string replacementValue)
        {
            // The id is substituted first, then type and replacement through
            // ApplySearchAndReplaceParameters. The sniffer updates call this with id FileSniffer.
            string template = MatchObjectIdAndTypeTemplateObject;
            template = template.Replace(SearchObjectIdPlaceholder, id);
            return ApplySearchAndReplaceParameters(template, type, replacementValue);
        }

        /// <summary>
        /// Gets the object type transformation: only replaces types, 
        /// inconcistent with GetObjectIdAndTypeTemplate
        /// </summary>
        /// <param name="fromType">From type.</param>
        /// <param name="toType">To type.</param>
        /// <returns></returns>
        private string GetObjectTypeTransformation(string fromType, string toType)
        {
            // Retypes every object that carries fromType, without the id restriction of
            // GetObjectIdAndTypeTemplate.
            return ApplySearchAndReplaceParameters(TransformObjectType, fromType, toType);
        }

        /// <summary>
        /// Applies the search and replace parameters.
        /// </summary>
        /// <param name="template">The template.</param>
        /// <param name="fromType">Currently attributed type.</param>
        /// <param name="toType">To type.</param>
        /// <returns></returns>
        private static string ApplySearchAndReplaceParameters(string template, string fromType, string toType)
        {
            // Plain string substitution: every occurrence of each placeholder is filled. A
            // template without the object type placeholder passes through the first call
            // unchanged.
            template = template.Replace(SearchObjectTypePlaceholder, fromType);
            template = template.Replace(ReplacementValuePlaceholder, toType);
            return template;
        }

        /// <summary>
        /// Gets the type of the object with factory method transformation: replaces types and
        /// ensures that the factory-method="Create" is set.
        /// </summary>
        /// <param name="fromType">From type.</param>
        /// <param name="toType">To type.</param>
        /// <returns></returns>
        private string GetObjectTypeWithFactoryMethodTransformation(string fromType, string toType)
        {
            // Fills the factory-method variant, so matched objects get both the new type and
            // factory-method="Create".
            return ApplySearchAndReplaceParameters(TransformObjectTypeEnsureFactoryMethod, fromType, toType);
        }

        private string RemoveWhitespaceAtCDATAStart(string input)
        {
            // Only the first CDATA section is considered; whitespace before later sections stays
            // as it is.
            int startCDATA = input.IndexOf("<![CDATA[");

            if (startCDATA == -1)
                return input;

            // Walks backwards over whitespace from the character just before the CDATA start.
            // Example: for "<a>  <![CDATA[x]]>", startCDATA is 5, i stops at 2 on '>', and the
            // result is "<a><![CDATA[x]]>".
            int i = startCDATA - 1;

            while (i > -1 && Char.IsWhiteSpace(input[i]))
            {
                i--;
            }

            // If the CDATA starts the string, or only whitespace comes before it, i ends below
            // zero and the input is returned unchanged, leading whitespace included.
            if (i < 0)
            {
                return input;
            }

            return input.Substring(0, i + 1) + input.Substring(startCDATA, input.Length - startCDATA);
        }

        private TextReader CreateDocBookQuickInsertSectionReader()
        {
            // The DocBook section comes from an embedded resource of the executing assembly; the
            // reader is null when no resource of that exact name exists.
            return GetResourceTextReader("Garletor.FileTypeSupport.Framework.Implementation.Integration.DocBookQuickInsertSection.xml");
        }

        private string UpdatePowerPointPreviews(string inputFile)
        {
            bool isPPT2003Type;
            // The XP-2003 check comes first, so a document containing both PowerPoint markers gets
            // the XP-2003 section.
            if (IsPowerPoint2003Definition(inputFile))
            {
                isPPT2003Type = true;
            }
            else if (IsPowerPoint2007_1Definition(inputFile))
            {
                isPPT2003Type = false;
            }
            else
            {
                return inputFile;
            }

            string sectionToInsert = string.Empty;
            if (isPPT2003Type)
            {
                sectionToInsert = PowerPoint2003PreviewSection;
            }
            else
            {
                sectionToInsert = PowerPoint2007PreviewSection;
            }

            // The span from the start of the preview types comment up to, but not including, the
            // quick inserts comment is replaced; the quick inserts comment and everything after it
            // stay. Example: with the markers at 100 and 900, characters 0 to 99 are kept, the
            // section constant follows, then the text from 900 on.
            int startIndex = inputFile.IndexOf("<!-- preview types -->");
            int endIndex = inputFile.IndexOf("<!-- quick inserts -->");

            // If either marker is missing, or the quick inserts comment comes before the preview
            // types comment, the document is returned unchanged and the processors list is left
            // alone too.
            if (startIndex < 0 || endIndex < 0 || startIndex > endIndex)
            {
                return inputFile;
            }

            // From here on, replacement holds the text with the new section; if any search below
            // fails, this is the text the method returns.
            string replacement = inputFile.Substring(0, startIndex) + sectionToInsert + inputFile.Substring(endIndex, inputFile.Length - endIndex);

            inputFile = replacement;

            // The search starts at the beginning of the whole text, so the first NativeGenerator
            // property found may lie before the newly inserted preview section. The Processors
            // property used is the first one after that point.
            startIndex = inputFile.IndexOf("<property name=\"NativeGenerator\">");
            if (startIndex > -1)
            {
                string access = "<property name=\"Processors\">";
                startIndex = inputFile.IndexOf(access, startIndex);
                if (startIndex > -1)
                {
                    // Moves past the opening Processors tag, so what gets replaced is the content
                    // between that tag and the next closing property tag.
                    startIndex += access.Length;
                    if (startIndex > -1)
                    {
                        if (isPPT2003Type)
                        {
                            // The first </property> after the tag is taken as the end of the
                            // Processors content. That holds when the content contains no nested
                            // property elements.
                            endIndex = inputFile.IndexOf("</property>", startIndex);
                            if (endIndex > -1)
                            {
                                // XP-2003 definitions get the binary PowerPoint content processor
                                // and the PowerPoint2003 empty segment processor.
                                string toInsert = "\n<list>\n" +
                                        "<object type=\"Garletor.FileTypeSupport.Framework.Adapter.TagProcessing.BinaryPowerPointNativeGenerationContentProcessor, Garletor.FileTypeSupport.Framework.Adapter.TagProcessing\" singleton=\"false\" />\n" +
                                        "<object type=\"Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings.EmptySegmentProcessor, Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2003FilterSettings\" singleton=\"false\" />\n" +
                                    "</list>\n";
                                string part1 = inputFile.Substring(0, startIndex);
                                string part2 = inputFile.Substring(endIndex, inputFile.Length - endIndex);
                                replacement = part1 + toInsert + part2;
                            }
                        }
                        else
                        {
                            endIndex = inputFile.IndexOf("</property>", startIndex);
                            if (endIndex > -1)
                            {
                                // PowerPoint 2007 definitions get the PowerPoint12 content
                                // processor and the PowerPoint2007 empty segment processor.
                                string toInsert = "\n<list>\n" +
                                        "<object type=\"Garletor.FileTypeSupport.Framework.Adapter.TagProcessing.PowerPoint12NativeGenerationContentProcessor, Garletor.FileTypeSupport.Framework.Adapter.TagProcessing\" singleton=\"false\" />\n" +
                                        "<object type=\"Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2007FilterSettings.EmptySegmentProcessor, Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2007FilterSettings\" singleton=\"false\" />\n" +
                                    "</list>";
                                string part1 = inputFile.Substring(0, startIndex);
                                string part2 = inputFile.Substring(endIndex, inputFile.Length - endIndex);
                                replacement = part1 + toInsert + part2;
                            }
                        }
                    }
                }
            }
            return replacement;
        }

        private static TextReader GetResourceTextReader(string assemblyPath)
        {
            // GetManifestResourceStream returns null when the assembly has no resource under that
            // exact name. Callers treat a null reader as a reason to leave the document as it is.
            Stream s = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(assemblyPath);
            if (s != null)
            {
                return new StreamReader(s);
            }
            return null;
        }

        private string UpdateDocBookQuickInsertSection(string fileContent)
        {
            // Only a definition containing this exact DocBook 4.5 value text is changed.
            if (fileContent.IndexOf("<value>DocBook 4.5 v 1.1.0.0</value>") == -1)
            {
                return fileContent;
            }

            TextReader filterFileContent = CreateDocBookQuickInsertSectionReader();
            if (filterFileContent == null)
            {
                return fileContent;
            }
            string toInsert = filterFileContent.ReadToEnd();

            // The quick tags comment itself is overwritten, along with everything up to the
            // preview types comment, which is kept. Missing or out-of-order markers leave the text
            // unchanged.
            int start = fileContent.IndexOf("<!-- quick tags -->");
            int end = fileContent.IndexOf("<!-- preview types -->");
            if (start < 0 || end < 0 || start > end)
            {
                return fileContent;
            }
            return fileContent.Substring(0, start) + toInsert + fileContent.Substring(end, fileContent.Length - end);
        }

        private string UpdatePowerPointSniffer(string inputFile)
        {
            // Only a document carrying this exact value element is changed; the Word and Excel
            // updates check their own markers.
            if (inputFile.IndexOf("<value>PowerPoint 2007 v 1.0.0.0</value>") == -1)
            {
                return inputFile;
            }
            // The FileSniffer object is retyped only while it still has the Framework1FileSniffer
            // type, so a second run finds the new type and leaves the object alone.
            string objectPartToReplace = GetObjectIdAndTypeTemplate("FileSniffer", "Garletor.FileTypeSupport.Framework.Adapter.Framework1.Framework1FileSniffer, Garletor.FileTypeSupport.Framework.Adapter.Framework1", "Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2007FilterSettings.Sniffer, Garletor.FileTypeSupport.Framework.Adapter.PowerPoint2007FilterSettings");
            // The property removal and the retype go into one fresh stylesheet, built without the
            // shared template buffer.
            string xslt = BasicXslt.Replace(ReplacementTemplatesPlaceholder, TransformFramework1OfficeSniffer + objectPartToReplace);
            inputFile = ApplyTransform(inputFile, xslt);
            return inputFile;
        }

        private string UpdateWordSniffer(string inputFile)
        {
            if (inputFile.IndexOf("<value>Word 2007 v 1.0.0.0</value>") == -1)
            {
                return inputFile;
            }
            // Word counterpart of the PowerPoint sniffer update: same id and old sniffer type,
            // with the Word2007 sniffer as the new type.
            string objectPartToReplace = GetObjectIdAndTypeTemplate("FileSniffer", "Garletor.FileTypeSupport.Framework.Adapter.Framework1.Framework1FileSniffer, Garletor.FileTypeSupport.Framework.Adapter.Framework1", "Garletor.FileTypeSupport.Framework.Adapter.Word2007FilterSettings.Sniffer, Garletor.FileTypeSupport.Framework.Adapter.Word2007FilterSettings");
            string xslt = BasicXslt.Replace(ReplacementTemplatesPlaceholder, TransformFramework1OfficeSniffer + objectPartToReplace);
            inputFile = ApplyTransform(inputFile, xslt);
            return inputFile;
        }

        private string UpdateExcelSniffer(string inputFile)
        {
            if (inputFile.IndexOf("<value>Excel 2007 v 1.0.0.0</value>") == -1)
            {
                return inputFile;
            }
            // Excel counterpart: same id and old sniffer type, with the Excel2007 sniffer as the
            // new type.
            string objectPartToReplace = GetObjectIdAndTypeTemplate("FileSniffer", "Garletor.FileTypeSupport.Framework.Adapter.Framework1.Framework1FileSniffer, Garletor.FileTypeSupport.Framework.Adapter.Framework1", "Garletor.FileTypeSupport.Framework.Adapter.Excel2007FilterSettings.Sniffer, Garletor.FileTypeSupport.Framework.Adapter.Excel2007FilterSettings");
            string xslt = BasicXslt.Replace(ReplacementTemplatesPlaceholder, TransformFramework1OfficeSniffer + objectPartToReplace);
            inputFile = ApplyTransform(inputFile, xslt);
            return inputFile;
        }

        private bool IsPDFDefinition(string inputFile)
        {
            // The PDF and RTF checks need the marker wrapped in a value element. The other checks
            // accept the marker text anywhere in the document, for example inside a longer value
            // or a comment.
            return inputFile.IndexOf("<value>PDF v 1.0.0.0</value>") >= 0;
        }

        private bool IsRTFDefinition(string inputFile)
        {
            return inputFile.IndexOf("<value>RTF v 1.0.0.0</value>") >= 0;
        }

        private bool IsPowerPoint2003Definition(string inputFile)
        {
            return inputFile.IndexOf("PowerPoint XP-2003 v 1.0.0.0") >= 0;
        }
        private bool IsPowerPoint2007_1Definition(string inputFile)
        {
            return inputFile.IndexOf("PowerPoint 2007 v 1.0.0.0") >= 0;
        }
        private bool IsHtmlDefinition(string inputFile)
        {
            return inputFile.IndexOf("HTML v 1.0.0.0") >= 0;
        }

        private bool IsTtxDefinition(string inputFile)
        {
            return inputFile.IndexOf("TTX 2.0 v 1.0.0.0") >= 0;
        }

        private bool IsXliff1112Definition(string inputFile)
        {
            return inputFile.IndexOf("XLIFF 1.1-1.2 v 1.0.0.0") >= 0;
        }

        private bool IsWord2003Definition(string inputFile)
        {
            return inputFile.IndexOf("Word 2000-2003 v 1.0.0.0") >= 0;
        }

        /// <summary>
        /// The Word 2000-2003 marker does not contain this text, so this check and
        /// IsWord2003Definition never confuse the two Word variants.
        /// </summary>
        private bool IsWord2007_1Definition(string inputFile)
        {
            return inputFile.IndexOf("Word 2007 v 1.0.0.0") >= 0;
        }
    }
}
