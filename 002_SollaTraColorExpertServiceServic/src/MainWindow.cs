namespace SollaTra.ColorExpert.Service.ServiceUI
{
    using SollaTra.Common.CustomControls;
    using SollaTra.Common.Language;
    using SollaTra.Common.Log;
    using SollaTra.Common.Utility;
    using SollaTra.ColorExpert.Driver.Config;
    using SollaTra.ColorExpert.Driver.Model;
    using SollaTra.ColorExpert.LanguageKeys;
    using SollaTra.ColorExpert.Service.Manage;
    using System.Collections.Generic;
    using System.Resources;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interop;
    using System.Windows.Threading;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Fields defined manually
        /// </summary>
        private List<RightMenuItem> rightMenuList = new List<RightMenuItem>();
        /// <summary>
        /// Holds the bottom navigation buttons. The right-hand list above covers the menu column,
        /// where each TopMenuControl header is followed by its own ListView.
        /// </summary>
        private List<BottomMenuItem> bottomMenuList = new List<BottomMenuItem>();
    }
}
