namespace DriverScanner.Properties;

[global::System.Runtime.CompilerServices.CompilerGenerated()]
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.8.0.0")]
internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

    private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

    public static Settings Default {
        get {
            return defaultInstance;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::System.DateTime LastScanDate {
        get {
            return ((global::System.DateTime)(this["LastScanDate"]));
        }
        set {
            this["LastScanDate"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::System.DateTime LastDriverupdate {
        get {
            return ((global::System.DateTime)(this["LastDriverupdate"]));
        }
        set {
            this["LastDriverupdate"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("")]
    public string Backupdate {
        get {
            return ((string)(this["Backupdate"]));
        }
        set {
            this["Backupdate"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("")]
    public string drivercount {
        get {
            return ((string)(this["drivercount"]));
        }
        set {
            this["drivercount"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("")]
    public string driversize {
        get {
            return ((string)(this["driversize"]));
        }
        set {
            this["driversize"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("")]
    public string backuptime {
        get {
            return ((string)(this["backuptime"]));
        }
        set {
            this["backuptime"] = value;
        }
    }
}
