/*
 * Two small holders pair menu controls with the state MainWindow keeps for them. RightMenuItem
 * joins a header to its entry list, its two background colour strings and whether it is open.
 * BottomMenuItem joins a bottom button to the flag number that UICommUtility's button actions
 * select it by.
 */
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
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;

    /// <summary>
    /// OpenRightMenu reads and sets IsPressed on each item. It turns the background strings into
    /// brushes with BrushConverter, so they must be colour strings it accepts, such as "#FFEAEAEA".
    /// </summary>
    internal class RightMenuItem
    {
        /// <summary>
        /// MainWindow sets this to the header's position, 0 to 3.
        /// </summary>
        private int flag = 0;
        private TopMenuControl menubutton;
        private ListView childmenu;
        private string commonbackground;
        private string pressedbackground;
        /// <summary>
        /// Starts false, so every list stays closed until a header is clicked.
        /// </summary>
        private bool ispressed = false;

        public int MenuFlag
        {
            get
            {
                return this.flag;
            }
            set
            {
                this.flag = value;
            }
        }

        public TopMenuControl MenuButton
        {
            get
            {
                return this.menubutton;
            }
            set
            {
                this.menubutton = value;
            }
        }

        public ListView ChildMenu
        {
            get
            {
                return this.childmenu;
            }
            set
            {
                this.childmenu = value;
            }
        }

        public string CommonBackground
        {
            get
            {
                return this.commonbackground;
            }
            set
            {
                this.commonbackground = value;
            }
        }

        public string PressedBackground
        {
            get
            {
                return this.pressedbackground;
            }
            set
            {
                this.pressedbackground = value;
            }
        }

        public bool IsPressed
        {
            get
            {
                return this.ispressed;
            }
            set
            {
                this.ispressed = value;
            }
        }
    }

    /// <summary>
    /// A button is enabled, disabled, shown or hidden when its MenuFlag is in the flags list given
    /// to the matching action.
    /// </summary>
    internal class BottomMenuItem
    {
        /// <summary>
        /// MainWindow gives flags 1 to 6, so the default 0 matches no button it creates.
        /// </summary>
        private int flag = 0;
        private Button button;

        public int MenuFlag
        {
            get
            {
                return this.flag;
            }
            set
            {
                this.flag = value;
            }
        }

        public Button MenuButton
        {
            get
            {
                return this.button;
            }
            set
            {
                this.button = value;
            }
        }
    }
}
