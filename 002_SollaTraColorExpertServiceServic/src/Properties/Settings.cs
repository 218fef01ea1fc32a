namespace SollaTra.ColorExpert.Service.ServiceUI.Properties
{
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Configuration;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings) SettingsBase.Synchronized(new Settings()));

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Settings()
        {
        }

        public static Settings Default
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return defaultInstance;
            }
        }

        [DebuggerNonUserCode, UserScopedSetting]
        public ArrayList QuickMenuItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (ArrayList) this["QuickMenuItems"];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["QuickMenuItems"] = value;
            }
        }
    }
}
