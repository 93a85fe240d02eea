[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
public class Settings : global::System.Configuration.ApplicationSettingsBase
{

    private static Settings defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

    public static Settings Default
    {
        get
        {
            return defaultInstance;
        }
    }

    /// <summary>
    /// Mono's settings provider writes a value still at its default as an empty string, which
    /// then reads back as "" or fails to convert; assigning each value marks it to be written.
    /// </summary>
    public override void Save()
    {
        foreach (global::System.Configuration.SettingsPropertyValue value in this.PropertyValues)
        {
            value.PropertyValue = value.PropertyValue;
        }
        base.Save();
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("COM5")]
    public string PortName
    {
        get
        {
            return ((string)(this["PortName"]));
        }
        set
        {
            this["PortName"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("19200")]
    public int BaudRate
    {
        get
        {
            return ((int)(this["BaudRate"]));
        }
        set
        {
            this["BaudRate"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("None")]
    public global::System.IO.Ports.Parity Parity
    {
        get
        {
            return ((global::System.IO.Ports.Parity)(this["Parity"]));
        }
        set
        {
            this["Parity"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("One")]
    public global::System.IO.Ports.StopBits StopBits
    {
        get
        {
            return ((global::System.IO.Ports.StopBits)(this["StopBits"]));
        }
        set
        {
            this["StopBits"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("True")]
    public bool Unit
    {
        get
        {
            return ((bool)(this["Unit"]));
        }
        set
        {
            this["Unit"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("Red")]
    public global::System.Drawing.Color YColor
    {
        get
        {
            return ((global::System.Drawing.Color)(this["YColor"]));
        }
        set
        {
            this["YColor"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("HH:mm:ss")]
    public string DateFormat_axis
    {
        get
        {
            return ((string)(this["DateFormat_axis"]));
        }
        set
        {
            this["DateFormat_axis"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("Default")]
    public string InitialDirectory
    {
        get
        {
            return ((string)(this["InitialDirectory"]));
        }
        set
        {
            this["InitialDirectory"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("True")]
    public bool Statsitical_state
    {
        get
        {
            return ((bool)(this["Statsitical_state"]));
        }
        set
        {
            this["Statsitical_state"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("True")]
    public bool Markers_state
    {
        get
        {
            return ((bool)(this["Markers_state"]));
        }
        set
        {
            this["Markers_state"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("dd/MM/yyyy")]
    public string DateFormat_program
    {
        get
        {
            return ((string)(this["DateFormat_program"]));
        }
        set
        {
            this["DateFormat_program"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("False")]
    public bool check_export
    {
        get
        {
            return ((bool)(this["check_export"]));
        }
        set
        {
            this["check_export"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("True")]
    public bool Info_state
    {
        get
        {
            return ((bool)(this["Info_state"]));
        }
        set
        {
            this["Info_state"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("0")]
    public int Device_number
    {
        get
        {
            return ((int)(this["Device_number"]));
        }
        set
        {
            this["Device_number"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("2")]
    public int View_layout
    {
        get
        {
            return ((int)(this["View_layout"]));
        }
        set
        {
            this["View_layout"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("0")]
    public int container_graph_splitter
    {
        get
        {
            return ((int)(this["container_graph_splitter"]));
        }
        set
        {
            this["container_graph_splitter"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("0")]
    public int container_mark_splitter
    {
        get
        {
            return ((int)(this["container_mark_splitter"]));
        }
        set
        {
            this["container_mark_splitter"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("60")]
    public uint programdialog_delay_start
    {
        get
        {
            return ((uint)(this["programdialog_delay_start"]));
        }
        set
        {
            this["programdialog_delay_start"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("3600")]
    public uint programdialog_stop_time_value
    {
        get
        {
            return ((uint)(this["programdialog_stop_time_value"]));
        }
        set
        {
            this["programdialog_stop_time_value"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("100")]
    public uint programdialog_stop_samples
    {
        get
        {
            return ((uint)(this["programdialog_stop_samples"]));
        }
        set
        {
            this["programdialog_stop_samples"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("True")]
    public bool programdialog_stop_option
    {
        get
        {
            return ((bool)(this["programdialog_stop_option"]));
        }
        set
        {
            this["programdialog_stop_option"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("100")]
    public float fo_min_value
    {
        get
        {
            return ((float)(this["fo_min_value"]));
        }
        set
        {
            this["fo_min_value"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("10")]
    public float Zoom
    {
        get
        {
            return ((float)(this["Zoom"]));
        }
        set
        {
            this["Zoom"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("True")]
    public bool Fo_state
    {
        get
        {
            return ((bool)(this["Fo_state"]));
        }
        set
        {
            this["Fo_state"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("121.1")]
    public float fo_temperature_reference
    {
        get
        {
            return ((float)(this["fo_temperature_reference"]));
        }
        set
        {
            this["fo_temperature_reference"] = value;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("2")]
    public string Decimals
    {
        get
        {
            return ((string)(this["Decimals"]));
        }
        set
        {
            this["Decimals"] = value;
        }
    }
}
