namespace MellaTor.Plugins.Dralevo.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/MellaTor.Plugins.Dralevo;component/PartnerResources.xaml")]
        public string PartnerResourcesUri {
            get {
                return ((string)(this["PartnerResourcesUri"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1001")]
        public int PartnerId {
            get {
                return ((int)(this["PartnerId"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>DRALEVO-ACCOUNT-1</string>\r\n  <string>DRALEVO-ACCOUNT-2</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection PartnerAccountDids {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["PartnerAccountDids"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>https://search.example.com/results?q=</string>\r\n  <string>https://search.example.org/find?query=</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection SearchBarUrlsAndQueryStrings {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SearchBarUrlsAndQueryStrings"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AccountsListBoxNormalStyle")]
        public string AccountsListBoxNormalStyleKey {
            get {
                return ((string)(this["AccountsListBoxNormalStyleKey"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AccountsListBoxNoAccountsStyle")]
        public string AccountsListBoxNoAccountsStyleKey {
            get {
                return ((string)(this["AccountsListBoxNoAccountsStyleKey"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DRALEVO-IDG-1")]
        public string IDGAccountDID {
            get {
                return ((string)(this["IDGAccountDID"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.DateTime IDGLastViewed {
            get {
                return ((global::System.DateTime)(this["IDGLastViewed"]));
            }
            set {
                this["IDGLastViewed"] = value;
            }
        }
    }
}
