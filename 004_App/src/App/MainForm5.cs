/*
 * Declares the shared state and the control fields of a Windows Forms form whose class is split
 * across partial declarations, so every method of MainForm5, in whichever part it sits, reads and
 * writes these same fields. The file holds fields only, and each starts at its default (null for
 * references, false for bool) unless an initializer sets it. Fields marked internal can be read
 * and changed by any other type in the assembly. Private fields are reachable only from
 * MainForm5's own code. System.Threading is imported for the Thread field, while the control
 * fields spell out their full System.Windows.Forms type names.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;

namespace App
{
    partial class MainForm5 : Form
    {
        /// <summary>
        /// Private reference that stays null until some MainForm5 code assigns it, so any code that
        /// shows or reads the dialog before then must handle null.
        /// </summary>
        private SampleSelectionForm editDialog;

        /// <summary>
        /// The false initializer equals the bool default, so taking it out would not change the
        /// starting value. Because the field is internal, other types in the assembly can change it
        /// at any time.
        /// </summary>
        internal bool ConfirmBeforeUpdate = false;

        /// <summary>
        /// Internal and without an initializer, so it starts false. Any type in the assembly can
        /// set it directly, which makes it state shared beyond this form.
        /// </summary>
        internal bool IsDataLoaded;


        /// <summary>
        /// Private, and null until assigned. The remaining object fields down to searchDialog
        /// follow the same rule unless something assigns them.
        /// </summary>
        private SessionForm controller;
        /// <summary>
        /// CurrentRecord and Configuration are internal, so code outside the form can replace them,
        /// and they stay null until something does. Their declared types differ, PageRecord5 and
        /// PageRecord4.
        /// </summary>
        internal PageRecord5 CurrentRecord;
        internal PageRecord4 Configuration;
        private SettingRecord cache;
        private CostReport gridState;
        private StatusFlasher monitor;
        /// <summary>
        /// Starts false, so the behaviour tied to this flag is off until MainForm5 code sets it.
        /// </summary>
        private bool allowUnderThreshold;
        /// <summary>
        /// Private despite the capitalised name. Visibility comes from the access modifier, not the
        /// casing, so only MainForm5 code can reach it.
        /// </summary>
        private DocumentStatusView Auth;
        private SelectionForm searchDialog;

        /// <summary>
        /// isLoaded and isDirty are separate private flags, both false at construction. They are
        /// distinct from the internal IsDataLoaded above, which other types can also change.
        /// </summary>
        private bool isLoaded;
        private bool isDirty;

        /// <summary>
        /// Null until a Thread is created and stored here. Calling members such as Start, Join or
        /// IsAlive on it before that throws NullReferenceException.
        /// </summary>
        private Thread workerThread;


        /// <summary>
        /// Typed as the IContainer interface and null until assigned.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Control fields begin here. Internal ones are part of what other types in the assembly
        /// can touch, so renaming or retyping one can break code outside this class. Private ones
        /// affect only MainForm5.
        /// </summary>
        internal System.Windows.Forms.Panel PanelRoot;
        /// <summary>
        /// First of four DataGridView fields. The others are GridHistory, GridResults and
        /// resultsGrid, and each is its own grid object.
        /// </summary>
        internal System.Windows.Forms.DataGridView DetailGrid;
        /// <summary>
        /// labelStatus and statusLabel, declared further down, are two separate Label fields.
        /// Writing to one does not change the other.
        /// </summary>
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.PictureBox pictureLogo;
        internal System.Windows.Forms.PictureBox PictureBanner;
        internal System.Windows.Forms.ComboBox ComboProfile;
        private System.Windows.Forms.CheckBox checkEnableCache;
        private System.Windows.Forms.CheckBox checkAutoRefresh;
        /// <summary>
        /// FontDialog is a component rather than a control, so it is not placed inside any panel or
        /// layout.
        /// </summary>
        private System.Windows.Forms.FontDialog fontDialog;
        internal System.Windows.Forms.TableLayoutPanel LayoutMain;
        internal System.Windows.Forms.Panel PanelContent;
        private System.Windows.Forms.Panel panelFooter;
        private System.Windows.Forms.TableLayoutPanel layoutHeader;
        private System.Windows.Forms.TableLayoutPanel layoutToolbar;
        private System.Windows.Forms.TableLayoutPanel layoutSidebar;
        private System.Windows.Forms.TableLayoutPanel layoutDetails;
        private System.Windows.Forms.TableLayoutPanel layoutFilters;
        private System.Windows.Forms.TableLayoutPanel layoutSummary;
        private System.Windows.Forms.TableLayoutPanel layoutButtons;
        private System.Windows.Forms.TableLayoutPanel layoutNotes;
        private System.Windows.Forms.TableLayoutPanel layoutStatus;
        internal System.Windows.Forms.Panel PanelSearch;
        private System.Windows.Forms.TableLayoutPanel layoutSearch;
        private System.Windows.Forms.TableLayoutPanel layoutPreview;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Label labelSubtitle;
        private System.Windows.Forms.PictureBox pictureIcon;
        internal System.Windows.Forms.Panel PanelProgress;
        internal System.Windows.Forms.PictureBox PictureProgress;
        internal System.Windows.Forms.PictureBox PictureSpinner;
        private System.Windows.Forms.Label labelCounter;
        internal System.Windows.Forms.PictureBox PictureOverlay;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.TextBox textName;
        private System.Windows.Forms.Panel panelName;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Panel panelPath;
        private System.Windows.Forms.Panel panelSize;
        private System.Windows.Forms.Label labelSize;
        private System.Windows.Forms.Panel panelOwner;
        /// <summary>
        /// CategoryBox, like DefinitionTextBox and DescriptionBox below, is private even though its
        /// name is capitalised. Only MainForm5 code can reach it.
        /// </summary>
        private System.Windows.Forms.TextBox CategoryBox;
        private System.Windows.Forms.Panel panelDate;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.TextBox DefinitionTextBox;
        private System.Windows.Forms.Panel panelTags;
        private System.Windows.Forms.Label labelTags;
        internal System.Windows.Forms.TableLayoutPanel LayoutTags;
        private System.Windows.Forms.Label labelNotes;
        private System.Windows.Forms.Label labelType;
        internal System.Windows.Forms.DataGridView GridHistory;
        internal System.Windows.Forms.DataGridView GridResults;
        private System.Windows.Forms.TableLayoutPanel layoutResultsFooter;
        private System.Windows.Forms.Label labelResultsCount;
        private System.Windows.Forms.Label labelResultsTitle;
        private System.Windows.Forms.TableLayoutPanel layoutFormFields;
        internal System.Windows.Forms.TextBox RequesterBox;
        private System.Windows.Forms.Label connectionStatusLabel;
        internal System.Windows.Forms.TextBox SearchTextBox;
        private System.Windows.Forms.Label labelFilterPath;
        private System.Windows.Forms.Label labelFilterSize;
        internal System.Windows.Forms.TextBox ApprovalBox;
        internal System.Windows.Forms.TextBox AmountBox;
        private System.Windows.Forms.Label labelFilterDate;
        private System.Windows.Forms.Label labelFilterType;
        internal System.Windows.Forms.Label LabelFilterOwner;
        internal System.Windows.Forms.TextBox ReferenceBox;
        internal System.Windows.Forms.Label LabelFilterTags;
        internal System.Windows.Forms.TextBox CodeBox;
        internal System.Windows.Forms.TextBox NoteBox;
        private System.Windows.Forms.Label labelFilterNotes;
        internal System.Windows.Forms.Label CaptionLabel;
        internal System.Windows.Forms.TextBox OwnerBox;
        internal System.Windows.Forms.TextBox CaptionBox;
        private System.Windows.Forms.Panel panelFilterLeft;
        private System.Windows.Forms.Label labelFilterLeft;
        private System.Windows.Forms.Panel panelFilterRight;
        private System.Windows.Forms.Panel panelFilterBottom;
        /// <summary>
        /// First of three ToolTip fields, with helpToolTip and toolTipStatus. Each is a separate
        /// component, so a tip set on one is not shown through the others.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTipMain;
        internal System.Windows.Forms.TextBox SubtitleBox;
        private System.Windows.Forms.TableLayoutPanel layoutSearchBar;
        internal System.Windows.Forms.TextBox SecondAmountBox;
        private System.Windows.Forms.TableLayoutPanel layoutSearchActions;
        private System.Windows.Forms.Panel panelSearchActions;
        private System.Windows.Forms.Panel panelSearchHost;
        internal System.Windows.Forms.Button ButtonSearch;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TextBox textHidden;
        private System.Windows.Forms.Panel panelHidden;
        private System.Windows.Forms.Label labelHidden;
        private System.Windows.Forms.Panel panelSecondary;
        private System.Windows.Forms.TextBox pathTextBox;
        private System.Windows.Forms.Panel panelTertiary;
        private System.Windows.Forms.Label labelTertiary;
        private System.Windows.Forms.Panel panelQuaternary;
        private System.Windows.Forms.TextBox textQuaternary;
        private System.Windows.Forms.Panel panelQuinary;
        private System.Windows.Forms.Label labelQuinary;
        private System.Windows.Forms.TextBox textSenary;
        private System.Windows.Forms.Panel panelSenary;
        private System.Windows.Forms.Label labelSeptenary;
        internal System.Windows.Forms.Label HintLabel;
        internal System.Windows.Forms.Label LabelBeta;
        internal System.Windows.Forms.Label LabelGamma;
        internal System.Windows.Forms.Label LabelDelta;
        internal System.Windows.Forms.Label LabelEpsilon;
        internal System.Windows.Forms.Label LabelZeta;
        internal System.Windows.Forms.Panel PanelEta;
        internal System.Windows.Forms.TextBox TextTheta;
        internal System.Windows.Forms.Label LabelIota;
        internal System.Windows.Forms.TextBox TextKappa;
        internal System.Windows.Forms.Label LabelLambda;
        internal System.Windows.Forms.TextBox FilterTextBox;
        internal System.Windows.Forms.Label LabelNu;
        internal System.Windows.Forms.Label LabelXi;
        internal System.Windows.Forms.ComboBox FilterComboBox;
        internal System.Windows.Forms.Label LabelOmicron;
        internal System.Windows.Forms.Panel PanelPi;
        internal System.Windows.Forms.Panel PanelRho;
        internal System.Windows.Forms.Panel PanelSigma;
        internal System.Windows.Forms.Panel PanelTau;
        internal System.Windows.Forms.Button ButtonOpen;
        internal System.Windows.Forms.Label LabelUpsilon;
        internal System.Windows.Forms.Label LabelPhi;
        internal System.Windows.Forms.Label LabelChi;
        internal System.Windows.Forms.Label LabelPsi;
        internal System.Windows.Forms.Label LabelOmega;
        internal System.Windows.Forms.Label LabelAlpha2;
        internal System.Windows.Forms.Label LabelBeta2;
        internal System.Windows.Forms.Label LabelGamma2;
        internal System.Windows.Forms.Label LabelDelta2;
        internal System.Windows.Forms.Label LabelEpsilon2;
        internal System.Windows.Forms.Label LabelZeta2;
        internal System.Windows.Forms.Panel PanelIdle;
        internal System.Windows.Forms.Panel PanelActive;
        internal System.Windows.Forms.Panel PanelHover;
        internal System.Windows.Forms.Panel PanelFocus;
        internal System.Windows.Forms.Panel PanelBorder;
        internal System.Windows.Forms.Panel PanelShadow;
        internal System.Windows.Forms.Panel PanelGlow;
        internal System.Windows.Forms.Button ButtonApply;
        internal System.Windows.Forms.Button ButtonReset;
        internal System.Windows.Forms.Button ButtonSave;
        internal System.Windows.Forms.Button ButtonLoad;
        internal System.Windows.Forms.Button ButtonExport;
        internal System.Windows.Forms.Button ButtonImport;
        internal System.Windows.Forms.Button ButtonRefresh;
        internal System.Windows.Forms.Button ButtonDelete;
        internal System.Windows.Forms.Button ButtonCopy;
        internal System.Windows.Forms.Button ButtonPaste;
        internal System.Windows.Forms.TableLayoutPanel LayoutCommands;
        internal System.Windows.Forms.Button ButtonHelp;
        internal System.Windows.Forms.TableLayoutPanel LayoutLeft;
        internal System.Windows.Forms.TableLayoutPanel LayoutRight;
        internal System.Windows.Forms.PictureBox PictureMark;
        internal System.Windows.Forms.Button ButtonNext;
        internal System.Windows.Forms.Panel PanelNav;
        internal System.Windows.Forms.TableLayoutPanel LayoutNav;
        private System.Windows.Forms.TableLayoutPanel layoutFooter;
        internal System.Windows.Forms.Label LabelVersion;
        internal System.Windows.Forms.Button ButtonInfo;
        /// <summary>
        /// The only RichTextBox field, and it is private. Code outside MainForm5 cannot read or set
        /// its text directly.
        /// </summary>
        private System.Windows.Forms.RichTextBox DescriptionBox;
        private System.Windows.Forms.TableLayoutPanel layoutLog;
        internal System.Windows.Forms.TextBox TextLog;
        internal System.Windows.Forms.Button ButtonClose;
        internal System.Windows.Forms.ComboBox ComboMode;
        internal System.Windows.Forms.ComboBox ComboOrder;
        internal System.Windows.Forms.Label LabelTotal;
        internal System.Windows.Forms.Label LabelCount;
        internal System.Windows.Forms.Label LabelStatusText;
        internal System.Windows.Forms.Panel PanelTree;
        /// <summary>
        /// The only TreeView field. It is internal, so other types in the assembly can add or
        /// remove its nodes.
        /// </summary>
        internal System.Windows.Forms.TreeView FolderTree;
        private System.Windows.Forms.Panel panelTreeHost;
        private System.Windows.Forms.TableLayoutPanel layoutTree;
        /// <summary>
        /// Private despite the capitalised name, unlike the neighbouring internal tree fields.
        /// </summary>
        private System.Windows.Forms.Label LoadingLabel;
        private System.Windows.Forms.Panel panelTreeFooter;
        internal System.Windows.Forms.Button ButtonAdd;
        internal System.Windows.Forms.Button ButtonRemove;
        internal System.Windows.Forms.Button ButtonEdit;
        internal System.Windows.Forms.Button ButtonSort;
        private System.Windows.Forms.TableLayoutPanel layoutGridHost;
        /// <summary>
        /// Lowercase name but internal access, so other types in the assembly can reach it. It is a
        /// different field from GridResults.
        /// </summary>
        internal System.Windows.Forms.DataGridView resultsGrid;
        internal System.Windows.Forms.Label LabelDetails;
        private System.Windows.Forms.Panel panelGridHost;
        internal System.Windows.Forms.Button ButtonFirst;
        internal System.Windows.Forms.Button ButtonPrevious;
        internal System.Windows.Forms.Button ButtonLast;
        internal System.Windows.Forms.Button ButtonNextPage;
        internal System.Windows.Forms.TableLayoutPanel LayoutStatusBar;
        internal System.Windows.Forms.TableLayoutPanel LayoutProgress;
        internal System.Windows.Forms.Label LabelProgress;
        /// <summary>
        /// comboLanguage and comboTheme are private, while ComboFormat, ComboMode, ComboOrder,
        /// ComboProfile and FilterComboBox are internal. Only the internal ones can be driven from
        /// other types.
        /// </summary>
        private System.Windows.Forms.ComboBox comboLanguage;
        internal System.Windows.Forms.Label LabelLanguage;
        private System.Windows.Forms.ComboBox comboTheme;
        private System.Windows.Forms.Button buttonSettings;
        internal System.Windows.Forms.ComboBox ComboFormat;
        private System.Windows.Forms.TableLayoutPanel layoutSettings;
        private System.Windows.Forms.Label helpLabel;
        private System.Windows.Forms.ToolTip helpToolTip;
        private System.Windows.Forms.Panel panelSettings;
        private System.Windows.Forms.Button buttonRevert;
        private System.Windows.Forms.Label labelRevert;
        private System.Windows.Forms.Button buttonDiscard;
        internal System.Windows.Forms.Button ButtonUndo;
        private System.Windows.Forms.TableLayoutPanel layoutActions;
        internal System.Windows.Forms.Button ButtonRedo;
        private System.Windows.Forms.ToolTip toolTipStatus;
        private System.Windows.Forms.Label labelStatusNote;
        private System.Windows.Forms.Label labelFooter;
        private System.Windows.Forms.Label countLabel;
        /// <summary>
        /// Internal like most button fields here. Other types in the assembly can read or change
        /// its properties.
        /// </summary>
        internal System.Windows.Forms.Button ButtonOk;
    }
}
