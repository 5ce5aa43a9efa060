namespace VirtualHaunt.Properties
{
    using System.CodeDom.Compiler;
    using System.Configuration;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    [CompilerGenerated, GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.1.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings) SettingsBase.Synchronized(new Settings()));

        public static Settings Default =>
            defaultInstance;

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0, 0")]
        public Point MyLoc
        {
            get
            {
                return (Point) this["MyLoc"];
            }
            set
            {
                this["MyLoc"] = value;
            }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("700, 500")]
        public Size MySize
        {
            get
            {
                return (Size) this["MySize"];
            }
            set
            {
                this["MySize"] = value;
            }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Normal")]
        public FormWindowState MyState
        {
            get
            {
                return (FormWindowState) this["MyState"];
            }
            set
            {
                this["MyState"] = value;
            }
        }
    }
}
