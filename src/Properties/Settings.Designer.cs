namespace eCommLib.Properties
{
    
    
    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "18.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=203.0.113.10,41901;Initial Catalog=RenrovanComm;User ID=sa;Passwor" +
            "d=<password>;Encrypt=False")]
        public string RenrovanCommConnectionString1 {
            get {
                return ((string)(this["RenrovanCommConnectionString1"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=203.0.113.20,41901;Initial Catalog=TelvoZo;Persist Security Info=" +
            "True;User ID=sa;Password=<password>")]
        public string TelvoZoConnectionString1 {
            get {
                return ((string)(this["TelvoZoConnectionString1"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=203.0.113.20,41902;Initial Catalog=TelvoZo;Persist Security Info=" +
            "True;User ID=sa;Password=<password>")]
        public string TelvoZoConnectionString2 {
            get {
                return ((string)(this["TelvoZoConnectionString2"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=sqlhost.example;Initial Catalog=NewDataSQL;Persist Security Info=True;Use" +
            "r ID=sa;Password=<password>")]
        public string NewDataSQLConnectionString {
            get {
                return ((string)(this["NewDataSQLConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=203.0.113.20,41902;Initial Catalog=RenrovanComm;Persist Security I" +
            "nfo=True;User ID=sa;Password=<password>;Encrypt=False")]
        public string RenrovanCommConnectionString2 {
            get {
                return ((string)(this["RenrovanCommConnectionString2"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=203.0.113.20,41902;Initial Catalog=RenrovanComm;Persist Security I" +
            "nfo=True;User ID=sa;Password=<password>")]
        public string RenrovanCommConnectionString00 {
            get {
                return ((string)(this["RenrovanCommConnectionString00"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=203.0.113.20,41902;Initial Catalog=TelvoZo;Persist Security Info=" +
            "True;User ID=sa;Password=<password>")]
        public string TelvoZoConnectionString00 {
            get {
                return ((string)(this["TelvoZoConnectionString00"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=203.0.113.10,41901;Initial Catalog=TelvoZo;Persist Security Info=" +
            "True;User ID=sa;Password=<password>")]
        public string TelvoZoConnectionString {
            get {
                return ((string)(this["TelvoZoConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=203.0.113.10,41901;Initial Catalog=RenrovanComm;User ID=sa;Passwor" +
            "d=<password>;Encrypt=False")]
        public string RenrovanCommConnectionString {
            get {
                return ((string)(this["RenrovanCommConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=203.0.113.10,41901;Initial Catalog=RenrovanComm;Persist Security In" +
            "fo=True;User ID=sa;Password=<password>;Encrypt=False")]
        public string RenrovanCommConnectionString3 {
            get {
                return ((string)(this["RenrovanCommConnectionString3"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=203.0.113.10,41901;Initial Catalog=eCommSitesConfig;Persist Securi" +
            "ty Info=True;User ID=sa;Password=<password>;Encrypt=False;TrustServerCertificate" +
            "=True")]
        public string eCommSitesConfigConnectionString {
            get {
                return ((string)(this["eCommSitesConfigConnectionString"]));
            }
        }
    }
}
