namespace Garletor.ProjectApi.Implementation.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:3538/WebService/ProjectTrackingService.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string Garletor_ProjectApi_Implementation_ProjectTrackingService_ProjectTrackingService {
            get {
                return ((string)(this["Garletor_ProjectApi_Implementation_ProjectTrackingService_ProjectTrackingService"]));
            }
        }
    }
}
