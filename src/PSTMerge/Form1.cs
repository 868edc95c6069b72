using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.Eventing.Reader;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using AdvancedWizardControl.EventArguments;
using AdvancedWizardControl.Wizard;
using AdvancedWizardControl.WizardPages;
using System.Xml.XPath;
using Aspose.Email.Storage.Pst;
using MRG.Controls.UI;
using Timer = System.Threading.Timer;
using PstFolderInfo = Aspose.Email.Storage.Pst.FolderInfo;
using Vartika;
using PstMessageInfo = Aspose.Email.Storage.Pst.MessageInfo;
using PSTMerge.Properties;

namespace PSTMerge
{
    public partial class Form1 : Form
    {
        private System.ComponentModel.IContainer components = null;

        private AdvancedWizardPage ProcessingPage;
        private MenuStrip MainMenu;
        private ToolStripMenuItem FileMenuItem;
        private ToolStripMenuItem ToolsMenuItem;
        private ToolStripMenuItem HelpMenuItem;
        private ToolStripMenuItem OptionsMenuItem;
        private Panel HeaderPanel;
        private Label CopyrightLabel;
        private ToolStripMenuItem AboutMenuItem;
        private ToolStripMenuItem SupportMenuItem;
        private Panel ContentPanel;
        private AdvancedWizardControl.Wizard.AdvancedWizard Wizard;
        private Button NextButton;
        private Button BackButton;
        private Panel FooterPanel;
        private Panel ButtonPanel;
        private PictureBox LogoPicture;
        private AdvancedWizardPage MergePage;
        private AdvancedWizardPage SelectFilesPage;
        private AdvancedWizardPage OptionsPage;
        private AdvancedWizardPage ProgressPage;
        private Label StatusLabel;
        private Label StatusValueLabel;
        private ProgressBar fileProgressBar;
        private Label progressLabel;
        private Label ElapsedLabel;
        private Panel ListPanel;
        private Label SourceLabel;
        private Panel TreePanel;
        private Label FolderLabel2;
        private TreeView folderTree;
        private Panel OutputPanel;
        private Label SearchLabel;
        private Button BrowseButton;
        private TextBox OutputPathTextBox;
        private Label PathLabel;
        private Panel ProgressPanel;
        private Label SummaryLabel;
        private ProgressBar MigrationProgress;
        private Label ItemCountLabel;
        private Label SizeLabel;
        private Label DateLabel;
        private Label TargetLabel;
        private Label StageLabel;
        private Label FolderLabel;
        private Label ProgressLabel;
        private AdvancedWizardPage FinishPage;
        private Panel FinishPanel;
        private Label FinishLabel;
        private Label ResultLabel;
        private PictureBox SuccessIcon;
        private PictureBox ErrorIcon;
        private GroupBox OptionsGroup;
        private Button CancelButton;
        private Label TimeLabel;
        private ImageList TreeImages;
        private Label LoadingLabel;
        private LoadingCircle LoadingSpinner;
        private FastObjectListView FileListView;
        private OLVColumn NameColumn;
        private OLVColumn SizeColumn;
        private Button AddFilesButton;
        private Button RemoveButton;
        private Button ClearButton;
        private Button MergeButton;
        private ToolStrip ToolBar;
        private ToolStripButton NewToolButton;
        private ToolStripSeparator FirstSeparator;
        private ToolStripButton OpenToolButton;
        private ToolStripSeparator SecondSeparator;
        private ToolStripButton SaveToolButton;
        private ToolStripSeparator ThirdSeparator;
        private ToolStripButton PrintToolButton;
        private ToolStripSeparator FourthSeparator;
        private ToolStripButton HelpToolButton;
        private ToolStripSeparator FifthSeparator;
        private ToolStripButton ExitToolButton;
        public string PSTFilePath;
        private string SourcePath;
        private string OutputFolder;
        private string DestinationPath;
        private string FileFilter;
        private string LimitMode;
        private string LastStatus;
        public Lisense LicenseInfo;
        private Product product;
        private string ActivationFileName;
        private string OutputFileName;
        private List<sourceFileList> SourceFiles;
        private List<clsFolderList> FoldersToMerge;
        private bool IsMerging;
        private bool IsCancelled;
        private bool PstFileSelected;
        private PersonalStorage currentStorage;
        /// <summary>
        /// This delegate is held in a field so that code running off the UI thread can pass it to
        /// Invoke when it sets control text.
        /// </summary>
        private Form1.SetControlTextDelegate SetControlText;
        /// <summary>
        /// This is System.Threading.Timer, which the alias picks because System.Windows.Forms also
        /// defines a Timer. Its callbacks run on a thread-pool thread, so any control update made
        /// from them has to be marshalled to the UI thread with Invoke or BeginInvoke.
        /// </summary>
        private Timer CpuTimer;
        private DateTime StartTime;
        private TimeSpan ElapsedTime;
        private int MessageCount;
        private double PercentDone;
        private int TotalFiles;
        private int TotalFolders;
        private int FileIndex;
        private int FolderIndex;
        private double ElapsedSeconds;
        private bool IsCompleted;
        private string CurrentFile;
        private string CurrentFolder;
        private bool HasErrors;
        private PersonalStorage createdStorage;
        private PstFolderInfo CurrentFolderInfo;
        private string LastFolderPath;
        private BackgroundWorker Worker;
        public Thread t_BigOperation;
        public ThreadStart ts_BigOperationEntryPoint;

        #region Form1 - Comman Function Decleratio
        private WizardEventArgs WizardArgs;

        private object SyncRoot;
        private string DefaultText;
        private bool CancelRequested;

        private Form1.ProgressDelegate ProgressCallback;

        #endregion



        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true, because on the
            // finalizer path (disposing false) other managed objects may already have been
            // finalized. The null check covers forms whose designer never created a container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // This runs on both paths so the base Form always releases its own resources, whether
            // or not the container was disposed above.
            base.Dispose(disposing);
        }




        #region "Events"

        /// <summary>
        /// These handler fields are static, so each one is shared by every Form1 instance. A
        /// delegate stored here keeps its target object reachable until the field is cleared or
        /// reassigned.
        /// </summary>
        static FormClosedEventHandler FirstClosedHandler;
        static FormClosedEventHandler ActivationClosedHandler;
        static FormClosedEventHandler SettingsClosedHandler;

        #endregion
    }
}
