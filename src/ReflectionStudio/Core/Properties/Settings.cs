/*
 * Holds the application settings through one shared instance reached by Default. Its only setting
 * is the read-only, application-scoped ConnectionString. The value comes from the configuration
 * file, or from the attribute's default when the file has none. That default connects over OLE DB
 * to the Oracle TNS name INTEX with operating-system authentication.
 */
namespace ReflectionStudio.Core.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the instance so that threads reading settings at the same time are
        /// serialized.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        // The OLE DB connection string of the INTEX Oracle database, by its TNS name.
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Provider=OraOLEDB.Oracle;Data Source=INTEX;OSAuthent=1")]
        public string ConnectionString {
            get {
                // The value is looked up by the property's name.
                return ((string)(this["ConnectionString"]));
            }
        }
    }
}
