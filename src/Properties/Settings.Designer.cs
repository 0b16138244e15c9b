namespace WpfApplication1.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\RALVIDOR\\dat\\")]
        public string Standardpfad {
            get {
                return ((string)(this["Standardpfad"]));
            }
            set {
                this["Standardpfad"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PU41motion")]
        public string Standard_probe {
            get {
                return ((string)(this["Standard_probe"]));
            }
            set {
                this["Standard_probe"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("RE06")]
        public string Standard_normal {
            get {
                return ((string)(this["Standard_normal"]));
            }
            set {
                this["Standard_normal"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\RALVIDOR\\dat\\Werksnorm_MFP30.dat")]
        public string Standard_pruefdat_MFP30 {
            get {
                return ((string)(this["Standard_pruefdat_MFP30"]));
            }
            set {
                this["Standard_pruefdat_MFP30"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\RALVIDOR\\Result\\")]
        public string Standardpfad_Pruefungen {
            get {
                return ((string)(this["Standardpfad_Pruefungen"]));
            }
            set {
                this["Standardpfad_Pruefungen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\RALVIDOR\\dat\\Werksnorm_MFP50.dat")]
        public string Standard_pruefdat_MFP50 {
            get {
                return ((string)(this["Standard_pruefdat_MFP50"]));
            }
            set {
                this["Standard_pruefdat_MFP50"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\RALVIDOR\\dat\\Werksnorm_MFP100.dat")]
        public string Standard_pruefdat_MFP100 {
            get {
                return ((string)(this["Standard_pruefdat_MFP100"]));
            }
            set {
                this["Standard_pruefdat_MFP100"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\RALVIDOR\\dat\\Werksnorm_BMG.dat")]
        public string Standard_pruefdat_BMG {
            get {
                return ((string)(this["Standard_pruefdat_BMG"]));
            }
            set {
                this["Standard_pruefdat_BMG"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Cur_Pruefdat {
            get {
                return ((string)(this["Cur_Pruefdat"]));
            }
            set {
                this["Cur_Pruefdat"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\RALVIDOR\\dat\\Werksnorm_MFP30.dat")]
        public string Standard_pruefdat_UMP3 {
            get {
                return ((string)(this["Standard_pruefdat_UMP3"]));
            }
            set {
                this["Standard_pruefdat_UMP3"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Log_active {
            get {
                return ((bool)(this["Log_active"]));
            }
            set {
                this["Log_active"] = value;
            }
        }
    }
}
