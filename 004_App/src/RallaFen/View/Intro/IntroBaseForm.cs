/*
 * Base window for the intro screens: a factory picks the concrete intro window, and a helper
 * builds the system tray icon and its context menu. The tray icon is kept in the shared
 * Program.TrayIcon, so any code holding that reference sees the latest icon. The menu's About
 * entry calls a virtual handler that derived windows override.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App;

namespace RallaFen.View.Intro
{
    public class IntroBaseForm : Form
    {
        internal static Icon AppIcon;
        internal static AboutForm AppAssets;
        private IContainer components;

        public IntroBaseForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Returns the base type, so callers show whatever window the factory produces without
        /// knowing its concrete class.
        /// </summary>
        internal static IntroBaseForm Create()
        {
            // Both branches open IntroForm; the access check still runs when auto refresh is on.
            if (Program.AutoRefresh)
            {
                if (AppState.NeedsAccessCheck()) { return new IntroForm(); }
                else { return new IntroForm(); }
            }
            else
            {
                return new IntroForm();
            }
        }
        /// <summary>
        /// Default parameters let the tray menu call this with no arguments; the base version does
        /// nothing until a derived form overrides it.
        /// </summary>
        protected virtual void btn_about_Click(object sender = null, EventArgs e = null)
        {

        }
        /// <summary>
        /// Each call creates a new NotifyIcon and stores it in Program.TrayIcon, replacing the
        /// earlier reference; the tooltip is the translated text in title case.
        /// </summary>
        protected void DrawNotificationIcon(Icon icon)
        {
            Program.TrayIcon = new NotifyIcon
            {
                Icon = icon,
                Text = StringHelper.ToTitleCase(Localizer.TranslateWithFallback(StringTable.Get(18414), false))
            };
            var menuItems = new List<MenuItem>();
            // The menu holds two to four entries in a fixed order: login if configured, volume
            // estimator if forced, then About and hide.
            if (ConfigurationCheck.IsConfigured())
            {
                menuItems.Insert(0, new MenuItem(Localizer.TranslateWithFallback(StringTable.Get(145557), true), (o, f) =>
                {
                    var form = new LoginForm2(null, false);
                    form.ShowDialog();
                }));
            }
            if (StartupConfig.IsForceShowVolumeEstimator())
            {
                menuItems.Add(new MenuItem(Localizer.TranslateWithFallback(StringTable.Get(196947), true), (o, f) =>
                {
                    // The device check decides which of the two message boxes appears.
                    if (TopazDeviceAdapter.ConnectAndCheck())
                    {
                        var result = MessageBox.Show(Localizer.TranslateWithFallback(StringTable.Get(171627), true), Localizer.TranslateWithFallback(StringTable.Get(147316), true));
                    }
                    else
                    {
                        MessageBox.Show(Localizer.TranslateWithFallback(StringTable.Get(10288), false), Localizer.TranslateWithFallback(StringTable.Get(17105), true));
                    }
                }));
            }
            menuItems.Add(new MenuItem(Localizer.TranslateWithFallback(StringTable.Get(196984), true), (o, f) => btn_about_Click()));
            menuItems.Add(new MenuItem(Localizer.TranslateWithFallback(StringTable.Get(196995), true), (o, f) => { Program.HideTrayIcon(); }));
            // The menu is attached only after every item is added, and visibility is set last, so
            // the icon appears with its full menu.
            Program.TrayIcon.ContextMenu = new ContextMenu(menuItems.ToArray());
            Program.TrayIcon.Visible = true;
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(120f, 120f);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(800, 450);
            Name = StringTable.Get(197004);
            Text = StringTable.Get(197004);
            ResumeLayout(false);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on explicit disposal and only when
            // present; base disposal always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
