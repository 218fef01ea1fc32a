/*
 * Shows a help window that lists documentation pages in a tree of clickable labels, with an
 * embedded browser that previews the selected page. LoadPages builds pageRows, one list per
 * material group of four-column rows (display text, preview path, HTML target, Excel target), and
 * then turns them into labels. It reads these rows from per-language folders for ordinary users
 * and from PageDatabase tables for super users. Row 0 of each group becomes a header label and the
 * rest become item labels in a hidden panel that the header shows when clicked. Item clicks store
 * the HTML and Excel targets that the two buttons later open; changing the language rebuilds
 * everything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace App
{
    class ManualForm : Form
    {
        private IContainer components;
        private PictureBox headerPictureBox;
        internal Panel contentPanel;
        private WebBrowser webBrowser;
        private Label guideLabel;
        private Label titleLabel;
        private Button excelButton;
        private Button htmlButton;
        private Panel topPanel;
        private Label materialsLabel;
        private ComboBox languageComboBox;
        private Panel treePanel;

        /// <summary>
        /// Set only by OnItemLabelClick from the item's Subtitle and Caption; an empty value hides
        /// the matching button and makes its click handler do nothing.
        /// </summary>
        string selectedHtmlPath = "", selectedExcelPath = "";
        
        /// <summary>
        /// One inner list per material group; each string[4] is {display text, path shown in the
        /// browser, HTML target, Excel target}, and element 0 is the group header row.
        /// </summary>
        List<List<string[]>> pageRows = new List<List<string[]>>();
        /// <summary>
        /// Parallel to the non-empty groups of pageRows: index 0 of each inner list is the header
        /// label and the rest are its items, which is the layout ResetSelection and ResetGroupItems
        /// rely on.
        /// </summary>
        List<List<CustomLabel>> labelGroups = new List<List<CustomLabel>>();
        List<Panel> subPanels = new List<Panel>();
        /// <summary>
        /// Guards OnLanguageSelectedIndexChanged so that filling and preselecting the combo in the
        /// constructor does not trigger a license reload and a second LoadPages.
        /// </summary>
        bool loadingLanguages = true;
        internal ManualForm()
        {
            this.Cursor = Cursors.WaitCursor;
            
            // Registers this form globally; OnFormClosed clears the registration again.
            WindowManager.previewForm = this;
            
            InitializeComponent();
            
            CenterMainPanel();
            HorizontalScroll.Enabled = true;
            HorizontalScroll.Visible = true;
            
            excelButton.Text = Localizer.LookupTranslation("Excel", false).ToUpper();
            htmlButton.Text = Localizer.LookupTranslation("HTML", false).ToUpper();
            guideLabel.Text = Localizer.LookupTranslation("QuickStart Guide", false) + ":";
            titleLabel.Text = Localizer.LookupTranslation("Installation Instruction...", false);
            Text = Localizer.LookupTranslation("Readme and help", false);
            materialsLabel.Text = Localizer.LookupTranslation("Materials:...", false);

           
            // The combo events fire synchronously while the list is filled and an item is
            // selected, so the flag must be set before these calls and cleared after them.
            loadingLanguages = true;
            
            LanguageOption.FillLanguageList(languageComboBox);
            languageComboBox.SelectedItem = LicenseManager.Checker.GetUpperCode();
           
            loadingLanguages = false;
            
            // Runs after the guard is lowered, so the tree is built exactly once during
            // construction.
            LoadPages();

            this.Cursor = Cursors.Default;
           headerPictureBox.Image = AppState.GetCachedImage("A.Readme.png");

        }

        internal void LoadPages()
        {
            // Ordinary users read from Pg/<language>/<material>/FlowUMI and FlowUCL folders; super
            // users take folder names from database tables rooted at the same Pg path.
            string pagesRoot = Path.Combine(Application.StartupPath, "Pg");
            pageRows = new List<List<string[]>>();
            // Replacing the list here means a reload never mixes rows from the previous language
            // with new ones.
            if (!AppState.IsSuperUser())
            {
                string languageCode = LanguageOption.GetLocaleCode();
                string languageDir = Path.Combine(pagesRoot, languageCode);

                // The simplified Chinese display name always maps to the CHS folder; the
                // traditional name falls back to CHS only when its own folder is missing.
                if (languageCode == "简体中文")
                {
                    languageCode = "CHS";
                    languageDir = Path.Combine(pagesRoot, languageCode);
                }

                if (languageCode == "繁體中文")
                {
                    if (!Directory.Exists(languageDir))
                    {
                        languageDir = Path.Combine(pagesRoot, "CHS");
                        languageCode = "CHS";

                    }

                }
                if (!Directory.Exists(languageDir))
                {
                    // Leaves before the tree is cleared, so the labels from the previous load stay
                    // on screen while pageRows is now empty.
                    return;
                }
                foreach (string materialDir in Directory.GetDirectories(languageDir).ToList<string>())
                {
                    string materialName = Path.GetFileName(materialDir);
                    string materialPath = Path.Combine(languageDir, materialName);
                    
                    // Keyed by BaseName so each base name appears once and the rows come out
                    // sorted by it.
                    SortedDictionary<string, LocalizedFileResolver> resolvers = new SortedDictionary<string, LocalizedFileResolver>();
                    List<string> umiFiles = new List<string>();
                    if (Directory.Exists(Path.Combine(materialPath, "FlowUMI")))
                    {
                        umiFiles = Directory.GetFiles(Path.Combine(materialPath, "FlowUMI")).ToList<string>();
                    }

                    List<string> uclFiles = new List<string>();
                    if (Directory.Exists(Path.Combine(materialPath, "FlowUCL")))
                    {
                        uclFiles = Directory.GetFiles(Path.Combine(materialPath, "FlowUCL")).ToList<string>();
                    }
                    bool hasLocalizedUmi = false;
                    foreach (string umiFile in umiFiles)
                    {
                        // A file named <material>.<code>.pdt in FlowUMI marks the material as
                        // having a localized UMI version, which makes every UCL resolver call
                        // ResolvePath.
                        if (umiFile.Contains(materialName + "." + languageCode + ".pdt"))
                        {
                            hasLocalizedUmi = true;
                            break;
                        }
                    }
                    
                    foreach (string uclFile in uclFiles)
                    {
                        LocalizedFileResolver resolver = new LocalizedFileResolver(uclFile, languageCode, materialName, true);
                        if (hasLocalizedUmi)
                        {
                            resolver.ResolvePath(uclFile, materialName, languageCode);
                        }
                        // When two UCL files give the same BaseName, the first one is kept and
                        // later ones are dropped.
                        if (!resolvers.ContainsKey(resolver.BaseName))
                        {
                            resolvers.Add(resolver.BaseName, resolver);
                        }
                    }
                     
                    // UMI files that no existing resolver claims through MatchName become extra
                    // entries of their own, so a page present only as UMI still gets a row.
                    List<string> unmatchedUmiFiles = new List<string>();
                    foreach (string candidate in umiFiles)
                    {
                        bool matched = false;
                        foreach (KeyValuePair<string, LocalizedFileResolver> entry in resolvers)
                        {
                            if (entry.Value.MatchName(candidate, languageCode))
                            {
                                matched = true;
                                break;
                            }
                        }
                        if (!matched)
                        {
                            unmatchedUmiFiles.Add(candidate);
                        }
                    }

                    foreach (string unmatchedFile in unmatchedUmiFiles)
                    {
                        LocalizedFileResolver extraResolver = new LocalizedFileResolver(unmatchedFile, languageCode, materialName, false);
                        // A resolver whose BaseName equals the folder name FlowUMI is skipped, so
                        // no row is made for that name.
                        if (extraResolver.BaseName != "FlowUMI")
                        {
                            resolvers.Add(extraResolver.BaseName, extraResolver);
                        }
                    }
                    
                    List<string[]> rows = new List<string[]>();
                    // The header row is only added when the material has files; a material with
                    // none adds an empty list, which the label loop below skips.
                    if (uclFiles.Count != 0 || umiFiles.Count != 0)
                    {
                        rows.Add(new string[] { Path.GetFileName(materialName).ToUpper(), "", "", "" });
                    }

                    foreach (KeyValuePair<string, LocalizedFileResolver> pair in resolvers)
                    {
                        // Column 1 is empty, so clicking these items shows nothing in the browser;
                        // FilePath becomes the HTML target and StatusMessage the Excel target.
                        rows.Add(new string[] { pair.Value.MiddleParts.ToUpper(), "", pair.Value.FilePath, pair.Value.StatusMessage });

                    }
                    pageRows.Add(rows);
                }
            }
            
            else
            {
                
                // Normalizes the license code to CHS before the database tables are queried.
                if (LicenseManager.Checker.GetCode() == "Simplified")
                {
                    LicenseManager.Checker.SetCode("CHS");
                }
                DataTable materialTable = PageDatabase.GetMaterialTable();
                
                for (int i = 0; i < materialTable.Rows.Count; i++)
                {
                    
                    List<string[]> groupRows = new List<string[]>();
                    // Backslashes in the 起始目录 value become dots and the listed markers are
                    // removed, and the result is appended directly to pagesRoot with no separator.
                    string folder = pagesRoot + materialTable.Rows[i]["起始目录"].ToString().Replace(@"\", ".").Replace("Pg-16bit", "").Replace(@"ä½ç8bitçFlowU", "");
                    // The header's preview path is <folder>\FlowUMI; OnGroupLabelClick navigates
                    // only if that path is an existing file.
                    groupRows.Add(new string[] { materialTable.Rows[i]["起始目录"].ToString(), folder + @"\" + "FlowUMI", "", "" });

                    DataTable chapterTable = PageDatabase.GetChapterTable(materialTable.Rows[i]["Material"].ToString());
                    
                    for (Int32 j = 0; j < chapterTable.Rows.Count; j++)
                    {
                        // Each chapter path is the material folder followed by the chapter's own
                        // cleaned 起始目录 value, with the same substitutions applied.
                        folder = pagesRoot + materialTable.Rows[i]["起始目录"].ToString().Replace(@"\", ".").Replace("Pg-16bit", "").Replace(@"ä½ç8bitçFlowU", "") + chapterTable.Rows[j]["起始目录"].ToString().Replace(@"\", ".").Replace("Pg-16bit", "").Replace(@"ä½ç8bitçFlowU", "");
                        // The FlowUMI and FlowUCL columns of the chapter row become the item's
                        // HTML and Excel targets.
                        groupRows.Add(new string[] { chapterTable.Rows[j]["起始目录"].ToString(), folder + @"\" + "FlowUMI", chapterTable.Rows[j]["FlowUMI"].ToString(), chapterTable.Rows[j]["FlowUCL"].ToString() });
                    }
                    pageRows.Add(groupRows);
                }
            }
            // Clears the old labels and panels before rebuilding; labelGroups and subPanels must
            // be reset together with them or the reset methods would touch controls that are gone.
            treePanel.Controls.Clear();
            labelGroups.Clear();
            subPanels.Clear();
            
            for (int i = 0; i < pageRows.Count; i++)
            {
                
                // Empty groups get no label, but the header position still uses i, so each skipped
                // group leaves a 36 px gap; for example, the third group (i = 2) sits at y = 40 +
                // 72 = 112.
                if (pageRows[i].Count != 0)
                {
                    CustomLabel groupLabel = new CustomLabel();
                    groupLabel.Text = DecodeText(pageRows[i][0][0]);
                    groupLabel.Title = DecodeText(pageRows[i][0][1]);
                    groupLabel.Cursor = Cursors.Hand;
                    Bitmap image = AppState.GetCachedImage("A.Unselect.png");
                    groupLabel.Image = image;
                    ApplyLabelStyle(ref groupLabel);
                    int rowHeight = 36;
                    groupLabel.SetBounds(7, 40 + rowHeight * i, 224, rowHeight);
                    treePanel.Controls.Add(groupLabel);
                    groupLabel.Click += OnGroupLabelClick;
                    List<CustomLabel> group = new List<CustomLabel>();
                    group.Add(groupLabel);
                    labelGroups.Add(group);
                    // This Index is the position in pageRows, while item labels below store their
                    // position in labelGroups; the two differ once any earlier group was skipped.
                    groupLabel.Index = i;

                    if (pageRows[i].Count > 0)
                    {
                        // Every shown group gets its own panel at the same place, so panels
                        // overlap and only the one made visible by a header click can be seen.
                        Panel itemPanel = new Panel();
                        itemPanel.SetBounds(250, 40, 250, 300);
                        itemPanel.AutoScroll = true;
                        treePanel.Controls.Add(itemPanel);
                        subPanels.Add(itemPanel);
                        groupLabel.Container = itemPanel;
                        itemPanel.Visible = false;
                        // Starts at 1 because row 0 is the header already shown; items stack from
                        // y = 0 inside the scrollable panel, e.g. k = 3 gives y = 72.
                        for (int k = 1; k < pageRows[i].Count; k++)
                        {
                            CustomLabel itemLabel = new CustomLabel();
                            
                            itemLabel.Text = DecodeText(pageRows[i][k][0]);
                            itemLabel.Title = DecodeText(pageRows[i][k][1]);
                            itemLabel.Subtitle = pageRows[i][k][2];
                            // Turns the Pg-16bit marker back into a backslash in the Excel target.
                            itemLabel.Caption = pageRows[i][k][3].Replace("Pg-16bit", @"\");
                            itemLabel.Index = labelGroups.Count - 1;
                            itemLabel.Cursor = Cursors.Hand;
                            image = AppState.GetCachedImage("A.Unselect.png");
                            itemLabel.Image = image;
                            itemLabel.Container = itemPanel;
                            itemPanel.Controls.Add(itemLabel);
                            ApplyLabelStyle(ref itemLabel);
                            itemLabel.SetBounds(0, rowHeight * (k - 1), 224, rowHeight);
                            group.Add(itemLabel);

                            itemLabel.Click += OnItemLabelClick;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Removes a leading run of digits followed by dots or backslashes, trims, then collapses
        /// repeated backslashes; for example "02..Setup" becomes "Setup" and ".Intro" becomes
        /// "Intro".
        /// </summary>
        internal static string CleanText(string text)
        {
            return System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Replace(text, @"^(\d*)[\\.]+", "").Trim(), @"[\\]+", @"\");
        }
        /// <summary>
        /// Turns the two listed markers into backslashes, runs CleanText, then HTML-decodes, so
        /// "01.Intro &amp;amp; Help" is shown as "Intro &amp; Help".
        /// </summary>
        string DecodeText(string text)
        {
            text = text.Replace("%3c", @"\");
            text = text.Replace("JYby0b1d7bc5723", @"\");
            
            text = CleanText(text);
            text = System.Web.HttpUtility.HtmlDecode(text);
            return text;
        }
        void OnGroupLabelClick(object sender, EventArgs e)
        {
            
            CustomLabel label = (CustomLabel)sender;
            
            // Resetting first matters: ResetSelection navigates the browser to a blank page and
            // hides all item panels, and the navigation and Container display below would
            // otherwise be undone.
            ResetSelection();

            Bitmap image = AppState.GetCachedImage("A.Selected.png");
            label.Image = image;

            titleLabel.Text = label.Text;
            if (label.Title != "")
            {
                // Preview paths are taken relative to the application folder; a missing file
                // leaves the browser blank from the reset.
                string path = Path.Combine(Application.StartupPath, label.Title);
                
                if (File.Exists(path))
                {
                    webBrowser.Navigate(new Uri(path));
                }
            }
            
            if (label.Container != null)
            {
                label.Container.Visible = true;
            }
        }
        void OnItemLabelClick(object sender, EventArgs e)
        {
            
            CustomLabel label = (CustomLabel)sender;
            
            // Only the items of this item's own group are reset, so the group header keeps its
            // selected image.
            ResetGroupItems(label.Index);

            Bitmap image = AppState.GetCachedImage("A.Selected.png");
            label.Image = image;

            selectedHtmlPath = label.Subtitle;
            selectedExcelPath = label.Caption;

            // Each button is visible only when the clicked item has a target for it.
            if (selectedHtmlPath != "")
            {
                htmlButton.Visible = true;
            }
            else
            {
                htmlButton.Visible = false;
            }
            if (selectedExcelPath != "")
            {
                excelButton.Visible = true;
            }
            else
            {
               excelButton.Visible = false;
            }
            
            titleLabel.Text = label.Text;
            if (label.Title != "")
            {
                
                string path = Path.Combine(Application.StartupPath, label.Title);
                if (File.Exists(path))
                {
                    webBrowser.Navigate(new Uri(path));
                }
            }
        }
        /// <summary>
        /// Unselects every header and item and hides every item panel; it assumes each header in
        /// labelGroups has a Container, which LoadPages always assigns.
        /// </summary>
        void ResetSelection()
        {
            for (int i = 0; i < labelGroups.Count; i++)
            {
                
                Bitmap image = AppState.GetCachedImage("A.Unselect.png");

                labelGroups[i][0].Image = image;
                labelGroups[i][0].Container.Visible = false;
                webBrowser.Navigate("");

                for (int k = 1; k < labelGroups[i].Count; k++)
                {
                    image = AppState.GetCachedImage("A.Unselect.png");
                    labelGroups[i][k].Image = image;
                }
            }
        }

        /// <summary>
        /// groupIndex is a position in labelGroups, as stored on item labels by LoadPages.
        /// </summary>
        void ResetGroupItems(int groupIndex)
        {
            for (int k = 1; k < labelGroups[groupIndex].Count; k++)
            {
                Bitmap image = AppState.GetCachedImage("A.Unselect.png");
                labelGroups[groupIndex][k].Image = image;
            }
        }

        void ApplyLabelStyle(ref CustomLabel label)
        {
            label.ForeColor = Color.White;
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.Padding = new Padding(5, 0, 0, 0);
            label.AutoSize = false;
            label.Font = new Font(new FontFamily("Segoe UL"), 10, GraphicsUnit.Point);
        }
        void OnFormResize(object sender, EventArgs e)
        {
           
            CenterMainPanel();
        }
        /// <summary>
        /// Centers topPanel horizontally inside its parent while it is narrower than the form; for
        /// example a parent 1600 wide and a panel 1200 wide gives Left = 800 - 600 = 200.
        /// </summary>
        internal void CenterMainPanel()
        {
            
            int parentWidth = topPanel.Parent.Bounds.Width;
           
            int parentHeight = topPanel.Parent.Bounds.Height;
            
            if (topPanel.Width < this.Width)
            {
                topPanel.Left = parentWidth / 2 - topPanel.Width / 2;
            }
        }
        void OnFormClosed(object sender, FormClosedEventArgs e)
        {
           
            WindowManager.ClearPreviewForm();
        }
        void OnHtmlButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (selectedHtmlPath != "")
                {
                    if (selectedHtmlPath.IndexOf("http://") > -1)
                    {
                        System.Diagnostics.Process.Start(selectedHtmlPath);
                    }
                    else if (selectedHtmlPath.Contains("mailto:"))
                    {
                        System.Diagnostics.Process.Start(selectedHtmlPath);
                    }

                    else if (File.Exists(Path.Combine(Application.StartupPath, selectedHtmlPath)))
                    {

                        System.Diagnostics.Process.Start(Path.Combine(Application.StartupPath, selectedHtmlPath));
                    }
                    else
                    {
                        string altPath = selectedHtmlPath.Replace(@"\", "Pg-16bit");
                        if (File.Exists(Path.Combine(Application.StartupPath, altPath)))
                        {
                            System.Diagnostics.Process.Start(Path.Combine(Application.StartupPath, altPath));
                        }
                        else
                        {
                            altPath = altPath.Remove(0, 1).Replace("Pg-16bit", "");
                            if (File.Exists(Path.Combine(Application.StartupPath, altPath)))
                            {
                                System.Diagnostics.Process.Start(Path.Combine(Application.StartupPath, altPath));
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                Console.Write("");
            }
        }
        /// <summary>
        /// Opens an http URL directly, otherwise a file relative to the application folder,
        /// otherwise the path as given if it exists; if none match, nothing happens.
        /// </summary>
        void OnExcelButtonClick(object sender, EventArgs e)
        {
            if (selectedExcelPath != "")
            {
                if (selectedExcelPath.IndexOf("http://") > -1)
                {
                    System.Diagnostics.Process.Start(selectedExcelPath);
                }
                else
                {
                    if (File.Exists(Path.Combine(Application.StartupPath, selectedExcelPath)))
                    {
                        System.Diagnostics.Process.Start(Path.Combine(Application.StartupPath, selectedExcelPath));
                    }
                    else if (File.Exists(selectedExcelPath))
                    {
                        System.Diagnostics.Process.Start(selectedExcelPath);
                    }
                }
            }
        }
        void OnLanguageSelectedValueChanged(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// After the user picks a language, the choice is logged, the license is reloaded, and the
        /// tree is rebuilt for the new language.
        /// </summary>
        void OnLanguageSelectedIndexChanged(object sender, EventArgs e)
        {
            if (loadingLanguages)
            {
                return;
            }
            
            LicenseManager.LogStatusUpdate(languageComboBox.Text);
            bool loaded = LicenseManager.LoadLicense(false, false);
            
            LoadPages();
            
        }

        void OnFormLoad(object sender, EventArgs e)
        {
            
        }
                
        /// <summary>
        /// Releases designer-created components when the form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the fixed layout: the header image and content panel sit inside topPanel, which
        /// CenterMainPanel moves. The tree panel is docked left in the content panel, both buttons
        /// start hidden, and the form opens maximized with its close, load and resize handlers
        /// attached.
        /// </summary>
        void InitializeComponent()
        {
            contentPanel = new System.Windows.Forms.Panel();
            materialsLabel = new System.Windows.Forms.Label();
            excelButton = new System.Windows.Forms.Button();
            languageComboBox = new System.Windows.Forms.ComboBox();
            htmlButton = new System.Windows.Forms.Button();
            guideLabel = new System.Windows.Forms.Label();
            titleLabel = new System.Windows.Forms.Label();
            webBrowser = new System.Windows.Forms.WebBrowser();
            treePanel = new System.Windows.Forms.Panel();
            headerPictureBox = new System.Windows.Forms.PictureBox();
            topPanel = new System.Windows.Forms.Panel();
            contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerPictureBox)).BeginInit();
            topPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            contentPanel.AutoScroll = true;
            contentPanel.BackColor = System.Drawing.Color.White;
            contentPanel.Controls.Add(materialsLabel);
            contentPanel.Controls.Add(excelButton);
            contentPanel.Controls.Add(languageComboBox);
            contentPanel.Controls.Add(htmlButton);
            contentPanel.Controls.Add(guideLabel);
            contentPanel.Controls.Add(titleLabel);
            contentPanel.Controls.Add(webBrowser);
            contentPanel.Controls.Add(treePanel);
            contentPanel.Location = new System.Drawing.Point(0, 155);
            contentPanel.Name = "panelMain";
            contentPanel.Size = new System.Drawing.Size(1199, 538);
            contentPanel.TabIndex = 42;
            // 
            // label6
            // 
            materialsLabel.AutoSize = true;
            materialsLabel.Font = new System.Drawing.Font("Segoe UL", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            materialsLabel.Location = new System.Drawing.Point(1008, 18);
            materialsLabel.Name = "label6";
            materialsLabel.Size = new System.Drawing.Size(58, 14);
            materialsLabel.TabIndex = 44;
            materialsLabel.Text = "Materials:";
            materialsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonExcel
            // 
            excelButton.AutoSize = true;
            excelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            excelButton.Font = new System.Drawing.Font("Segoe UL", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            excelButton.Location = new System.Drawing.Point(857, 13);
            excelButton.Name = "buttonExcel";
            excelButton.Size = new System.Drawing.Size(75, 24);
            excelButton.TabIndex = 76;
            excelButton.Text = "Excel";
            excelButton.UseVisualStyleBackColor = true;
            excelButton.Visible = false;
            excelButton.Click += OnExcelButtonClick;
            // 
            // comboLanguage
            // 
            languageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            languageComboBox.FormattingEnabled = true;
            languageComboBox.Items.AddRange(new object[] {
            "简体中文",
            "繁體中文"});
            languageComboBox.Location = new System.Drawing.Point(1071, 14);
            languageComboBox.Name = "comboLanguage";
            languageComboBox.Size = new System.Drawing.Size(121, 21);
            languageComboBox.TabIndex = 43;
            languageComboBox.SelectedIndexChanged += OnLanguageSelectedIndexChanged;
            languageComboBox.SelectedValueChanged += OnLanguageSelectedValueChanged;
            // 
            // buttonHtml
            // 
            htmlButton.AutoSize = true;
            htmlButton.Cursor = System.Windows.Forms.Cursors.Hand;
            htmlButton.Font = new System.Drawing.Font("Segoe UL", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            htmlButton.Location = new System.Drawing.Point(693, 11);
            htmlButton.Name = "buttonHtml";
            htmlButton.Size = new System.Drawing.Size(75, 24);
            htmlButton.TabIndex = 75;
            htmlButton.Text = "HTML";
            htmlButton.UseVisualStyleBackColor = true;
            htmlButton.Visible = false;
            htmlButton.Click += OnHtmlButtonClick;
            // 
            // labelGuide
            // 
            guideLabel.AutoSize = true;
            guideLabel.Font = new System.Drawing.Font("Segoe UL", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            guideLabel.Location = new System.Drawing.Point(366, 16);
            guideLabel.Name = "labelGuide";
            guideLabel.Size = new System.Drawing.Size(92, 14);
            guideLabel.TabIndex = 74;
            guideLabel.Text = "QuickStart Guide:";
            // 
            // labelTitle
            // 
            titleLabel.AutoSize = true;
            titleLabel.Font = new System.Drawing.Font("Segoe UL", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            titleLabel.Location = new System.Drawing.Point(463, 16);
            titleLabel.Name = "labelTitle";
            titleLabel.Size = new System.Drawing.Size(104, 14);
            titleLabel.TabIndex = 73;
            titleLabel.Text = "Installation Instruction...";
            // 
            // webBrowser
            // 
            webBrowser.Location = new System.Drawing.Point(539, 55);
            webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            webBrowser.Name = "webBrowser";
            webBrowser.ScriptErrorsSuppressed = true;
            webBrowser.Size = new System.Drawing.Size(645, 333);
            webBrowser.TabIndex = 72;
            // 
            // panelTree
            // 
            treePanel.AutoScroll = true;
            treePanel.BackColor = System.Drawing.Color.White;
            treePanel.Dock = System.Windows.Forms.DockStyle.Left;
            treePanel.Location = new System.Drawing.Point(0, 0);
            treePanel.Name = "panelTree";
            treePanel.Size = new System.Drawing.Size(557, 538);
            treePanel.TabIndex = 77;
            // 
            // pictureBox1
            // 
            headerPictureBox.Location = new System.Drawing.Point(0, 0);
            headerPictureBox.Name = "pictureBox1";
            headerPictureBox.Size = new System.Drawing.Size(1200, 149);
            headerPictureBox.TabIndex = 42;
            headerPictureBox.TabStop = false;
            // 
            // panelTop
            // 
            topPanel.Controls.Add(headerPictureBox);
            topPanel.Controls.Add(contentPanel);
            topPanel.Location = new System.Drawing.Point(24, 12);
            topPanel.Name = "panelTop";
            topPanel.Size = new System.Drawing.Size(1200, 696);
            topPanel.TabIndex = 42;
            // 
            // Readme
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(215, 215, 215);
            this.ClientSize = new System.Drawing.Size(1228, 742);
            this.Controls.Add(topPanel);
            this.Name = "Readme";
            this.Text = "Readme and help";
            WindowState = FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Resize += new System.EventHandler(this.OnFormResize);
            contentPanel.ResumeLayout(false);
            contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerPictureBox)).EndInit();
            topPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
