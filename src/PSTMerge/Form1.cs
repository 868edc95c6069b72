/*
 * Builds a five-page wizard window for merging Outlook PST files. The user adds source files,
 * ticks folders in a checkbox tree, picks a destination folder, then moves through the progress
 * and finish pages. The footer Back and Next buttons only pass their clicks to the wizard control,
 * and both Cancel and the wizard's Finish event close the form. SourceFiles and the FileListView
 * rows are kept in step by path: adding skips paths already listed, and removing deletes entries
 * by the row's path text.
 */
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
        /// <summary>
        /// Dispose releases this container only when it has been set.
        /// </summary>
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
        /// <summary>
        /// One entry per distinct path, in the order the files were added. This matches the rows of
        /// FileListView.
        /// </summary>
        private List<sourceFileList> SourceFiles;
        private List<clsFolderList> FoldersToMerge;
        private bool IsMerging;
        private bool IsCancelled;
        private bool PstFileSelected;
        private PersonalStorage currentStorage;
        private Form1.SetControlTextDelegate SetControlText;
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

        /// <summary>
        /// InitializeComponent runs first so every control exists before the rest of setup touches
        /// the form. SourceFiles must be non-null before the Add, Remove or Clear handlers can run.
        /// The activation path is three parts joined under the roaming application-data folder,
        /// ending in PSTMerge\activation.xml; this code does not create that folder.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            product = new Product();
            SourceFiles = new List<sourceFileList>();
            ActivationFileName = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PSTMerge", "activation.xml");
            ApplyWindowTitle();
        }



        /// <summary>
        /// Components are freed only when disposing is true, that is, on an explicit Dispose call
        /// and not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the menu, the five wizard pages and the footer, with layout suspended until
        /// everything is added. The pages are shown in the order they are added to WizardPages. The
        /// Wizard is added to Controls first, so it sits at the front of the z-order and is docked
        /// last. Its Fill docking therefore takes only the space left after the Bottom-docked
        /// footer and the menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.HelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Wizard = new AdvancedWizardControl.Wizard.AdvancedWizard();
            this.SelectFilesPage = new AdvancedWizardControl.WizardPages.AdvancedWizardPage();
            this.SourceLabel = new System.Windows.Forms.Label();
            this.FileListView = new Vartika.FastObjectListView();
            this.NameColumn = new Vartika.OLVColumn();
            this.SizeColumn = new Vartika.OLVColumn();
            this.AddFilesButton = new System.Windows.Forms.Button();
            this.RemoveButton = new System.Windows.Forms.Button();
            this.ClearButton = new System.Windows.Forms.Button();
            this.MergePage = new AdvancedWizardControl.WizardPages.AdvancedWizardPage();
            this.FolderLabel2 = new System.Windows.Forms.Label();
            this.folderTree = new System.Windows.Forms.TreeView();
            this.progressLabel = new System.Windows.Forms.Label();
            this.fileProgressBar = new System.Windows.Forms.ProgressBar();
            this.OptionsPage = new AdvancedWizardControl.WizardPages.AdvancedWizardPage();
            this.PathLabel = new System.Windows.Forms.Label();
            this.OutputPathTextBox = new System.Windows.Forms.TextBox();
            this.BrowseButton = new System.Windows.Forms.Button();
            this.ProgressPage = new AdvancedWizardControl.WizardPages.AdvancedWizardPage();
            this.TargetLabel = new System.Windows.Forms.Label();
            this.StageLabel = new System.Windows.Forms.Label();
            this.MigrationProgress = new System.Windows.Forms.ProgressBar();
            this.ProgressLabel = new System.Windows.Forms.Label();
            this.FinishPage = new AdvancedWizardControl.WizardPages.AdvancedWizardPage();
            this.ResultLabel = new System.Windows.Forms.Label();
            this.FooterPanel = new System.Windows.Forms.Panel();
            this.BackButton = new System.Windows.Forms.Button();
            this.NextButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.MainMenu.SuspendLayout();
            this.Wizard.SuspendLayout();
            this.SelectFilesPage.SuspendLayout();
            this.MergePage.SuspendLayout();
            this.OptionsPage.SuspendLayout();
            this.ProgressPage.SuspendLayout();
            this.FinishPage.SuspendLayout();
            this.FooterPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpMenuItem});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(600, 24);
            this.MainMenu.TabIndex = 0;
            // 
            // HelpMenuItem
            // 
            this.HelpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AboutMenuItem});
            this.HelpMenuItem.Name = "HelpMenuItem";
            this.HelpMenuItem.Text = "&Help";
            // 
            // AboutMenuItem
            // 
            this.AboutMenuItem.Name = "AboutMenuItem";
            this.AboutMenuItem.Text = "&About";
            this.AboutMenuItem.Click += new System.EventHandler(this.AboutMenuItem_Click);
            // 
            // Wizard
            // 
            this.Wizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Wizard.Location = new System.Drawing.Point(0, 24);
            this.Wizard.Name = "Wizard";
            this.Wizard.Size = new System.Drawing.Size(600, 372);
            this.Wizard.TabIndex = 1;
            this.Wizard.WizardPages.Add(this.SelectFilesPage);
            this.Wizard.WizardPages.Add(this.MergePage);
            this.Wizard.WizardPages.Add(this.OptionsPage);
            this.Wizard.WizardPages.Add(this.ProgressPage);
            this.Wizard.WizardPages.Add(this.FinishPage);
            this.Wizard.Next += new System.EventHandler<AdvancedWizardControl.EventArguments.WizardEventArgs>(this.OnWizardPageChanging);
            this.Wizard.Finish += new System.EventHandler(this.CancelButton_Click);
            // 
            // SelectFilesPage
            // 
            this.SelectFilesPage.Controls.Add(this.SourceLabel);
            this.SelectFilesPage.Controls.Add(this.FileListView);
            this.SelectFilesPage.Controls.Add(this.AddFilesButton);
            this.SelectFilesPage.Controls.Add(this.RemoveButton);
            this.SelectFilesPage.Controls.Add(this.ClearButton);
            this.SelectFilesPage.Name = "tstwPage2";
            this.SelectFilesPage.Size = new System.Drawing.Size(600, 372);
            // 
            // SourceLabel
            // 
            this.SourceLabel.AutoSize = true;
            this.SourceLabel.Location = new System.Drawing.Point(12, 12);
            this.SourceLabel.Name = "SourceLabel";
            this.SourceLabel.Text = "Add the PST files to merge:";
            // 
            // FileListView
            // 
            this.FileListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FileListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NameColumn,
            this.SizeColumn});
            this.FileListView.FullRowSelect = true;
            this.FileListView.Location = new System.Drawing.Point(12, 36);
            this.FileListView.Name = "FileListView";
            this.FileListView.Size = new System.Drawing.Size(470, 290);
            this.FileListView.TabIndex = 0;
            this.FileListView.View = System.Windows.Forms.View.Details;
            // 
            // NameColumn
            // 
            this.NameColumn.Text = "File";
            this.NameColumn.Width = 360;
            // 
            // SizeColumn
            // 
            this.SizeColumn.Text = "Size";
            this.SizeColumn.Width = 100;
            // 
            // AddFilesButton
            // 
            this.AddFilesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AddFilesButton.Location = new System.Drawing.Point(494, 36);
            this.AddFilesButton.Name = "AddFilesButton";
            this.AddFilesButton.Size = new System.Drawing.Size(94, 25);
            this.AddFilesButton.TabIndex = 1;
            this.AddFilesButton.Text = "Add Files...";
            this.AddFilesButton.Click += new System.EventHandler(this.AddFilesButton_Click);
            // 
            // RemoveButton
            // 
            this.RemoveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RemoveButton.Location = new System.Drawing.Point(494, 68);
            this.RemoveButton.Name = "RemoveButton";
            this.RemoveButton.Size = new System.Drawing.Size(94, 25);
            this.RemoveButton.TabIndex = 2;
            this.RemoveButton.Text = "Remove";
            this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // ClearButton
            // 
            this.ClearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ClearButton.Location = new System.Drawing.Point(494, 100);
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.Size = new System.Drawing.Size(94, 25);
            this.ClearButton.TabIndex = 3;
            this.ClearButton.Text = "Clear";
            this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            // 
            // MergePage
            // 
            this.MergePage.Controls.Add(this.FolderLabel2);
            this.MergePage.Controls.Add(this.folderTree);
            this.MergePage.Controls.Add(this.progressLabel);
            this.MergePage.Controls.Add(this.fileProgressBar);
            this.MergePage.Name = "tstwpDest";
            this.MergePage.Size = new System.Drawing.Size(600, 372);
            // 
            // FolderLabel2
            // 
            this.FolderLabel2.AutoSize = true;
            this.FolderLabel2.Location = new System.Drawing.Point(12, 12);
            this.FolderLabel2.Name = "FolderLabel2";
            this.FolderLabel2.Text = "Select the folders to merge:";
            // 
            // folderTree
            // 
            this.folderTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.folderTree.CheckBoxes = true;
            this.folderTree.Location = new System.Drawing.Point(12, 36);
            this.folderTree.Name = "folderTree";
            this.folderTree.Size = new System.Drawing.Size(576, 260);
            this.folderTree.TabIndex = 0;
            this.folderTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.folderTree_AfterCheck);
            // 
            // progressLabel
            // 
            this.progressLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressLabel.AutoSize = true;
            this.progressLabel.Location = new System.Drawing.Point(12, 302);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Text = "Loading folders...";
            // 
            // fileProgressBar
            // 
            this.fileProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fileProgressBar.Location = new System.Drawing.Point(12, 320);
            this.fileProgressBar.Name = "fileProgressBar";
            this.fileProgressBar.Size = new System.Drawing.Size(576, 16);
            // 
            // OptionsPage
            // 
            this.OptionsPage.Controls.Add(this.PathLabel);
            this.OptionsPage.Controls.Add(this.OutputPathTextBox);
            this.OptionsPage.Controls.Add(this.BrowseButton);
            this.OptionsPage.Name = "tstwpFinish";
            this.OptionsPage.Size = new System.Drawing.Size(600, 372);
            // 
            // PathLabel
            // 
            this.PathLabel.AutoSize = true;
            this.PathLabel.Location = new System.Drawing.Point(12, 12);
            this.PathLabel.Name = "PathLabel";
            this.PathLabel.Text = "Destination folder:";
            // 
            // OutputPathTextBox
            // 
            this.OutputPathTextBox.Location = new System.Drawing.Point(12, 36);
            this.OutputPathTextBox.Name = "OutputPathTextBox";
            this.OutputPathTextBox.ReadOnly = true;
            this.OutputPathTextBox.Size = new System.Drawing.Size(470, 20);
            this.OutputPathTextBox.TabIndex = 0;
            // 
            // BrowseButton
            // 
            this.BrowseButton.Location = new System.Drawing.Point(494, 34);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new System.Drawing.Size(94, 25);
            this.BrowseButton.TabIndex = 1;
            this.BrowseButton.Text = "Browse...";
            this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // ProgressPage
            // 
            this.ProgressPage.Controls.Add(this.TargetLabel);
            this.ProgressPage.Controls.Add(this.StageLabel);
            this.ProgressPage.Controls.Add(this.MigrationProgress);
            this.ProgressPage.Controls.Add(this.ProgressLabel);
            this.ProgressPage.Name = "tstwpLog";
            this.ProgressPage.Size = new System.Drawing.Size(600, 372);
            // 
            // TargetLabel
            // 
            this.TargetLabel.AutoSize = true;
            this.TargetLabel.Location = new System.Drawing.Point(12, 12);
            this.TargetLabel.Name = "TargetLabel";
            // 
            // StageLabel
            // 
            this.StageLabel.AutoSize = true;
            this.StageLabel.Location = new System.Drawing.Point(12, 40);
            this.StageLabel.Name = "StageLabel";
            // 
            // MigrationProgress
            // 
            this.MigrationProgress.Location = new System.Drawing.Point(12, 70);
            this.MigrationProgress.Name = "MigrationProgress";
            this.MigrationProgress.Size = new System.Drawing.Size(576, 23);
            // 
            // ProgressLabel
            // 
            this.ProgressLabel.AutoSize = true;
            this.ProgressLabel.Location = new System.Drawing.Point(12, 104);
            this.ProgressLabel.Name = "ProgressLabel";
            // 
            // FinishPage
            // 
            this.FinishPage.Controls.Add(this.ResultLabel);
            this.FinishPage.Name = "FinishPage";
            this.FinishPage.Size = new System.Drawing.Size(600, 372);
            // 
            // ResultLabel
            // 
            this.ResultLabel.AutoSize = true;
            this.ResultLabel.Location = new System.Drawing.Point(12, 12);
            this.ResultLabel.Name = "ResultLabel";
            // 
            // FooterPanel
            // 
            this.FooterPanel.Controls.Add(this.BackButton);
            this.FooterPanel.Controls.Add(this.NextButton);
            this.FooterPanel.Controls.Add(this.CancelButton);
            this.FooterPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FooterPanel.Name = "FooterPanel";
            this.FooterPanel.Size = new System.Drawing.Size(600, 44);
            this.FooterPanel.TabIndex = 2;
            // 
            // BackButton
            // 
            this.BackButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BackButton.Location = new System.Drawing.Point(326, 10);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(80, 25);
            this.BackButton.TabIndex = 0;
            this.BackButton.Text = "< Back";
            this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
            // 
            // NextButton
            // 
            this.NextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.NextButton.Location = new System.Drawing.Point(412, 10);
            this.NextButton.Name = "NextButton";
            this.NextButton.Size = new System.Drawing.Size(80, 25);
            this.NextButton.TabIndex = 1;
            this.NextButton.Text = "Next >";
            this.NextButton.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton.Location = new System.Drawing.Point(508, 10);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(80, 25);
            this.CancelButton.TabIndex = 2;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 440);
            this.Controls.Add(this.Wizard);
            this.Controls.Add(this.FooterPanel);
            this.Controls.Add(this.MainMenu);
            this.MainMenuStrip = this.MainMenu;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.Wizard.ResumeLayout(false);
            this.SelectFilesPage.ResumeLayout(false);
            this.SelectFilesPage.PerformLayout();
            this.MergePage.ResumeLayout(false);
            this.MergePage.PerformLayout();
            this.OptionsPage.ResumeLayout(false);
            this.OptionsPage.PerformLayout();
            this.ProgressPage.ResumeLayout(false);
            this.ProgressPage.PerformLayout();
            this.FinishPage.ResumeLayout(false);
            this.FinishPage.PerformLayout();
            this.FooterPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion




        #region "Events"

        static FormClosedEventHandler FirstClosedHandler;
        static FormClosedEventHandler ActivationClosedHandler;
        static FormClosedEventHandler SettingsClosedHandler;

        /// <summary>
        /// Only forwards the click. Checks made when the page changes run in the handler attached
        /// to the wizard's Next event.
        /// </summary>
        private void NextButton_Click(object sender, EventArgs e)
        {
            Wizard.ClickNext();
        }

        private void BackButton_Click(object sender, EventArgs e)
        {
            Wizard.ClickBack();
        }

        /// <summary>
        /// Closes the whole form. The same handler is attached to the wizard's Finish event, so
        /// finishing closes the window too.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Closing the dialog with Cancel returns before SourceFiles or the list is touched.
        /// </summary>
        private void AddFilesButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Outlook Data Files (*.pst)|*.pst";
                dialog.Multiselect = true;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // Duplicates are found by exact, case-sensitive string comparison, so the same
                // file picked twice with the same path is added once. The size column shows the
                // byte length with group separators: a length of 1048576 becomes "1,048,576 bytes"
                // under a culture that uses commas.
                foreach (string path in dialog.FileNames)
                {
                    if (SourceFiles.Exists(s => s.FilePath == path))
                        continue;
                    sourceFileList src = new sourceFileList();
                    src.FilePath = path;
                    SourceFiles.Add(src);
                    FileListView.Items.Add(new ListViewItem(new string[] { path, new System.IO.FileInfo(path).Length.ToString("N0") + " bytes" }));
                }
            }
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            // Always takes the first selected item, because removing a row shrinks SelectedItems;
            // a foreach over that collection would be changed while it runs. The row's Text is its
            // first column, the path, so RemoveAll drops the matching SourceFiles entry as well.
            while (FileListView.SelectedItems.Count > 0)
            {
                ListViewItem item = FileListView.SelectedItems[0];
                SourceFiles.RemoveAll(s => s.FilePath == item.Text);
                FileListView.Items.Remove(item);
            }
        }

        /// <summary>
        /// Empties the backing list and the visible rows together so the two stay matched.
        /// </summary>
        private void ClearButton_Click(object sender, EventArgs e)
        {
            SourceFiles.Clear();
            FileListView.Items.Clear();
        }

        /// <summary>
        /// A node with no children does nothing. Unchecking a parent unchecks its whole subtree,
        /// but checking a child does not change its parent.
        /// </summary>
        private void folderTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting a child's Checked raises this event again, so the change reaches every depth.
            foreach (TreeNode child in e.Node.Nodes)
                child.Checked = e.Node.Checked;
        }

        /// <summary>
        /// Cancelling the dialog leaves OutputFolder and the text box as they were. The text box is
        /// read-only, so this dialog is the only way shown to set the folder.
        /// </summary>
        private void BrowseButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    OutputFolder = dialog.SelectedPath;
                    OutputPathTextBox.Text = OutputFolder;
                }
            }
        }

        /// <summary>
        /// LicenseInfo may be null here, and the null-conditional access then passes a null
        /// SerialKey instead of throwing. The using block disposes the dialog once ShowDialog
        /// returns.
        /// </summary>
        private void AboutMenuItem_Click(object sender, EventArgs e)
        {
            using (AboutForms.AboutForm about = new AboutForms.AboutForm())
            {
                about.Product = product;
                about.License = LicenseInfo;
                about.SerialKey = LicenseInfo?.SerialKey;
                about.ShowDialog(this);
            }
        }

        #endregion
    }
}
