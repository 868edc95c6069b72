/*
 * Loads each source PST file into the folder tree on a worker thread, guides the wizard pages, and
 * copies the messages of checked folders into one output PST on a separate thread. While a file
 * loads, every folder gets a tree node and a clsFolderList record; the records gather in the
 * shared FoldersToMerge list, which is then stored on that file's sourceFileList entry. The merge
 * later reads those records back and keeps only folders whose nodes are checked. It needs
 * createdStorage from CreatePST before AddFolder can place folders, and ReleaseStore closes that
 * output at the end. Tree and label updates from worker threads go through Invoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

using Aspose.Email.Storage.Pst;

using AdvancedWizardControl.EventArguments;
using AdvancedWizardControl.Wizard;

namespace PSTMerge
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Walks the subfolders of folder depth-first, adding a tree node under parentNode and a
        /// clsFolderList record to FoldersToMerge for each one. It reads PSTFilePath as the owning
        /// file, so the caller must set that field first.
        /// </summary>
        private void AddSubFolderNodes(PersonalStorage store, FolderInfo folder, TreeNode parentNode)
        {
            try
            {
                int imgIndex = 10;
                FolderInfoCollection subFolders = folder.GetSubFolders();

                foreach (FolderInfo subFolder in subFolders)
                {
                    // A failure on one subfolder skips that subfolder and its whole subtree, and
                    // the loop goes on with the next sibling.
                    try
                    {
                        TreeNode tempnode = null;
                        int countmessage = subFolder.ContentCount;
                        // Invoke waits for the delegate to finish on the UI thread, so tempnode is
                        // set before the record below reads it.
                        if (this.folderTree.InvokeRequired)
                        {
                            this.folderTree.Invoke((MethodInvoker)delegate
                            {
                                imgIndex = iconAssignetor(subFolder.DisplayName, subFolder.ContainerClass);
                                // The node's Name key stays the plain display name while only its
                                // Text gets the count. For example, "Inbox" with 12 items has Text
                                // "Inbox (12)" and Name "Inbox", and the merge builds output paths
                                // from Name.
                                tempnode = parentNode.Nodes.Add(subFolder.DisplayName, subFolder.DisplayName, imgIndex, imgIndex);
                                tempnode.Expand();
                                if (countmessage != 0)
                                    tempnode.Text = tempnode.Text + " (" + countmessage.ToString() + ")";
                            });
                        }
                        else
                        {
                            imgIndex = iconAssignetor(subFolder.DisplayName, subFolder.ContainerClass);
                            tempnode = parentNode.Nodes.Add(subFolder.DisplayName, subFolder.DisplayName, imgIndex, imgIndex);
                            tempnode.Expand();
                            if (countmessage != 0)
                                tempnode.Text = tempnode.Text + " (" + countmessage.ToString() + ")";
                        }

                        clsFolderList fl = new clsFolderList();
                        fl.currentFilePath = PSTFilePath;
                        fl.folderInfo = subFolder;
                        fl.TreeNode = tempnode;
                        // FullPath is captured now, with the counts in the text, and the merge
                        // later finds the node again by this exact string.
                        fl.FullPath = tempnode.FullPath;
                        fl.messageCount = countmessage;
                        FoldersToMerge.Add(fl);
                        // The record is added before the recursion, so a parent always comes
                        // before its descendants in FoldersToMerge.
                        AddSubFolderNodes(store, subFolder, tempnode);
                    }
                    catch { }
                }
            }
            catch { }
        }
        /// <summary>
        /// Maps a folder's display name and container class to an image index in the tree's image
        /// list, with 10 as the fallback.
        /// </summary>
        private int iconAssignetor(string foldname,string containertype)
        {
            // Branches are tested in order and the first match wins. The later branches also match
            // on substrings of the container class, so a class containing "3.0" gives 2 even for a
            // name that a later branch lists. For example, the name "Task" with class "IPF.Task"
            // passes the earlier checks and gets 9, while "Tasks" stops at the earlier branch and
            // gets 1.
            int imgIndex = 0;
            if (foldname == this.ProductName)
            {
                // A folder named like the product itself gets index 0.
                imgIndex = 0;
            }
            else if (foldname == "Inbox" || foldname == "受信トレイ")
            {
                imgIndex = 3;
            }
            else if (foldname == "Sent Items" || foldname == "送信済みアイテム")
            {
                imgIndex = 10;
            }
            else if (foldname == "Calendar")
            {
                imgIndex = 9;
            }
            else if (foldname == "Contacts")
            {
                imgIndex = 7;
            }
            else if (foldname == "Journal")
            {
                imgIndex = 5;
            }
            else if (foldname == "Notes")
            {
                imgIndex = 10;
            }
            else if (foldname == "Outbox")
            {
                imgIndex = 4;
            }
            else if (foldname == "Deleted Items" || containertype.Contains("3.0") || containertype.Contains("4.0"))
            {
                imgIndex = 2;
            }
            else if (foldname == "Tasks" || containertype.Contains("1.0") || containertype.Contains("2.0"))
            {
                imgIndex = 1;
            }
            else if (foldname == "5340aa7c-June18_Schedule" || containertype.Contains("8.0") || containertype.Contains("9.0"))
            {
                imgIndex = 8;
            }
            else if (foldname == "5340aa7c-IAR_Reports" || containertype.Contains("6.0") || containertype.Contains("7.0"))
            {
                imgIndex = 6;
            }
            else if (foldname == "LostAndFound")
            {
                imgIndex = 10;
            }
            else if (foldname == "送信トレイ" || foldname == "削除済みアイテム" || foldname == "Task" || containertype.Contains("IPF.Task") || containertype.Contains("a.0"))
            {
                imgIndex = 9;
            }
            else if (foldname == "Search Folders")
            {
                imgIndex = 10;
            }
            else if (foldname == "Top of Personal Folders")
            {
                imgIndex = 10;
            }
            else if (foldname == "7340aa7c-Schedule")
            {
                imgIndex = 10;
            }
            else
            {
                imgIndex = 10;
            }
            return imgIndex;
        } 

        /// <summary>
        /// DoWork handler that fills the tree from every entry in SourceFiles. The action buttons
        /// stay disabled until all files are done.
        /// </summary>
        private void LoadPstFilesInBackground(object sender, DoWorkEventArgs e)
        {
            // On the worker thread the buttons can only be changed through Invoke; the else branch
            // covers a direct call on the UI thread.
            if (folderTree.InvokeRequired)
            {
                this.folderTree.Invoke(new MethodInvoker(DisableActionButtons));
            }
            else
            {
                NextButton.Enabled = false;
                BackButton.Enabled = false;
            }
            foreach (sourceFileList src in SourceFiles)
            {
                PSTFilePath = src.FilePath;
                // Files loaded on an earlier visit already have a FolderList, so they are neither
                // loaded again nor added to the tree twice.
                if (src.FolderList == null)
                {
                    TreeNode oStoreNode = null;
                    // A fresh list for each file; AddSubFolderNodes and the code below append to
                    // this shared field.
                    FoldersToMerge = new List<clsFolderList>();
                    // A missing file gets no tree node, but an empty list is still stored for it
                    // below, so it is not tried again.
                    if (File.Exists(PSTFilePath))
                    {
                        TreeNode tempNode = null;
                        int imgIndex = 10;
                        if (this.folderTree.InvokeRequired)
                        {
                            this.folderTree.Invoke((MethodInvoker)delegate
                            {
                                // The file node is added with its path only as text, so its Name
                                // key is empty and never becomes part of an output path.
                                oStoreNode = folderTree.Nodes.Add(PSTFilePath);
                            });
                        }
                        else
                        {
                            oStoreNode = folderTree.Nodes.Add(PSTFilePath);
                        }
                        try
                        {
                            // The store is disposed at the end of this block, so currentStorage
                            // refers to a disposed object afterwards.
                            using (Aspose.Email.Storage.Pst.PersonalStorage store = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(PSTFilePath))
                            {
                                currentStorage = store;
                                // The root folder gets its own "Top of Personal Folders" entry
                                // only when it holds items; otherwise only its subfolders are
                                // listed.
                                if (currentStorage.RootFolder.ContentCount > 0)
                                {
                                    try
                                    {
                                        int countmessage = currentStorage.RootFolder.ContentCount;
                                        imgIndex = iconAssignetor("Top of Personal Folders", currentStorage.RootFolder.ContainerClass);
                                        if (this.folderTree.InvokeRequired)
                                        {
                                            this.folderTree.Invoke((MethodInvoker)delegate
                                            {
                                                tempNode = oStoreNode.Nodes.Add("Top of Personal Folders", "Top of Personal Folders", imgIndex, imgIndex);
                                                if (countmessage != 0)
                                                    tempNode.Text = tempNode.Text + " (" + countmessage.ToString() + ")";
                                            });
                                        }
                                        else
                                        {
                                            tempNode = oStoreNode.Nodes.Add("Top of Personal Folders", "Top of Personal Folders", imgIndex, imgIndex);
                                            if (countmessage != 0)
                                                tempNode.Text = tempNode.Text + " (" + countmessage.ToString() + ")";
                                        }

                                        clsFolderList fl = new clsFolderList();
                                        fl.currentFilePath = PSTFilePath;
                                        fl.folderInfo = currentStorage.RootFolder;
                                        fl.TreeNode = tempNode;
                                        fl.FullPath = tempNode.FullPath;
                                        fl.messageCount = countmessage;
                                        FoldersToMerge.Add(fl);
                                    }
                                    catch (Exception) { }
                                }
                                // Top-level folders hang directly under the file node, next to the
                                // root entry rather than below it.
                                FolderInfoCollection rootSubFolders = currentStorage.RootFolder.GetSubFolders();
                                foreach (FolderInfo folderInfo in rootSubFolders)
                                {
                                    try
                                    {
                                        TreeNode tempNode1 = null;
                                        int countmessage = folderInfo.ContentCount;
                                        if (this.folderTree.InvokeRequired)
                                        {
                                            this.folderTree.Invoke((MethodInvoker)delegate
                                            {
                                                imgIndex = iconAssignetor(folderInfo.DisplayName, folderInfo.ContainerClass);
                                                tempNode1 = oStoreNode.Nodes.Add(folderInfo.DisplayName, folderInfo.DisplayName, imgIndex, imgIndex);
                                                tempNode1.Expand();
                                                if (countmessage != 0)
                                                    tempNode1.Text = tempNode1.Text + " (" + countmessage.ToString() + ")";
                                            });
                                        }
                                        else
                                        {
                                            imgIndex = iconAssignetor(folderInfo.DisplayName, folderInfo.ContainerClass);
                                            tempNode1 = oStoreNode.Nodes.Add(folderInfo.DisplayName, folderInfo.DisplayName, imgIndex, imgIndex);
                                            tempNode1.Expand();
                                            if (countmessage != 0)
                                                tempNode1.Text = tempNode1.Text + " (" + countmessage.ToString() + ")";
                                        }

                                        clsFolderList fl = new clsFolderList();
                                        fl.currentFilePath = PSTFilePath;
                                        fl.folderInfo = folderInfo;
                                        fl.TreeNode = tempNode1;
                                        fl.FullPath = tempNode1.FullPath;
                                        fl.messageCount = countmessage;
                                        FoldersToMerge.Add(fl);
                                        AddSubFolderNodes(store, folderInfo, tempNode1);
                                    }
                                    catch { }
                                }
                            }
                        }
                        catch (Exception x)
                        {
                            // An open or read failure shows the path and error on the UI thread;
                            // nodes added before the failure stay in the tree.
                            this.Invoke((MethodInvoker)delegate { MessageBox.Show(PSTFilePath + "\n" + x.Message, product.pd_title); });
                        }
                    }
                    // Stored even when empty or partial, which marks this file as loaded.
                    src.FolderList = FoldersToMerge;
                    if (oStoreNode == null)
                        continue;
                    // The file node is checked and the tree is expanded so that every loaded
                    // folder is visible.
                    if (this.folderTree.InvokeRequired)
                    {
                        this.folderTree.Invoke((MethodInvoker)delegate
                        {
                            fileProgressBar.Value = 0;
                            oStoreNode.Checked = true;
                            folderTree.ExpandAll();
                            folderTree.SelectedNode = oStoreNode;
                        });
                    }
                    else
                    {
                        fileProgressBar.Value = 0;
                        oStoreNode.Checked = true;
                        folderTree.ExpandAll();
                        folderTree.SelectedNode = oStoreNode;
                    }
                }
            }
            // Runs after the last file, whether or not each file loaded.
            if (folderTree.InvokeRequired)
            {
                this.folderTree.Invoke(new MethodInvoker(EnableActionButtons));
            }
            else
            {
                NextButton.Enabled = true;
                BackButton.Enabled = true;
                progressLabel.Visible = false;
            }
        }

        #region "Wizard event"

        /// <summary>
        /// Checks whether the wizard may leave the current page and starts the load or the merge
        /// work that comes after it.
        /// </summary>
        private void OnWizardPageChanging(object sender, WizardEventArgs e)
        {
            string curPageName = Wizard.WizardPages[e.CurrentPageIndex].Name;
            if (curPageName == "tstwPage2")
            {
                // An empty SourceFiles list keeps the wizard on this page.
                if (SourceFiles.Count > 0)
                {
                    // A new worker is started on each pass; files loaded before are skipped
                    // because their FolderList is already set.
                    BackgroundWorker bwSource = new BackgroundWorker();
                    bwSource.DoWork += new DoWorkEventHandler(LoadPstFilesInBackground);
                    bwSource.RunWorkerAsync();
                    e.AllowPageChange = true;
                }
                else
                {
                    BackButton.Enabled = false;
                    MessageBox.Show("Please Add or Search PST File For Performing merge Operation.", product.pd_title);
                    e.AllowPageChange = false;
                }
            }
            else if (curPageName == "tstwpDest")
            {
                // The count includes checked nodes at every depth, file nodes too. Because the
                // loader checks each file node, one loaded file is enough to pass unless the user
                // unchecks it.
                if (GetCheckedNodesCount(folderTree.Nodes) == 0)
                {
                    MessageBox.Show("Please select atleast one folder from source tree for merge Operation.", product.pd_title);
                    e.AllowPageChange = false;
                }
                else
                {
                    e.AllowPageChange = true;
                }
            }
            else if (curPageName == "tstwpLog")
            {
                e.AllowPageChange = true;
            }
            else if (curPageName == "tstwpFinish")
            {
                if (string.IsNullOrEmpty(OutputFolder))
                {
                    MessageBox.Show("Please Select Destination PST File", product.pd_title);
                    e.AllowPageChange = false;
                }
                else
                {
                    e.AllowPageChange = true;
                }

                // The merge starts as soon as a destination is set, with both buttons disabled
                // while it runs.
                if (!String.IsNullOrEmpty(OutputFolder))
                {
                    BackButton.Enabled = false;
                    NextButton.Enabled = false;
                    startMerge();
                }
            }
            else
            {
                // Any other page simply re-enables Next.
                NextButton.Enabled = true;
            }
        }
        #endregion

        /// <summary>
        /// Runs on the UI thread through ProgressCallback. A percent outside the bar's range makes
        /// the Value setter throw; the catch then leaves the stage label updated and the subject
        /// label unchanged.
        /// </summary>
        public void UpdateProgressMeter(string subject, string status, int percentDone)
        {
            try
            {
                StageLabel.Text = status;
                MigrationProgress.Value = percentDone;
                ProgressLabel.Text = subject;
                ProgressLabel.Refresh();
            }
            catch { }
        }

        /// <summary>
        /// Merge worker: gathers the checked folders, copies their messages into the output store,
        /// reports progress after each message and opens the output folder at the end.
        /// </summary>
        private void ProcessFilesInBackground(object sender, DoWorkEventArgs e)
        {
            // The checked folders of every file, each with its place below the file built from the
            // nodes' Name keys, since their Text carries the message count.
            List<clsFolderList> checkedFolders = new List<clsFolderList>();
            List<string> folderPaths = new List<string>();
            int totalMessages = 0;
            // The tree is read inside Invoke because its nodes belong to the UI thread; Invoke
            // returns only after the lists are built.
            this.Invoke((MethodInvoker)delegate
            {
                ShowSourceDetails();
                foreach (sourceFileList src in SourceFiles)
                {
                    foreach (clsFolderList fl in src.FolderList)
                    {
                        string folderPath = fl.TreeNode.Name;
                        TreeNode fileNode = fl.TreeNode.Parent;
                        // The walk stops at the node with no parent, which is the file node, so
                        // the file's own name never enters the path. For example, file > "Inbox" >
                        // "Work" gives "Inbox\Work" when the separator is a backslash.
                        while (fileNode.Parent != null)
                        {
                            folderPath = fileNode.Name + System.IO.Path.DirectorySeparatorChar + folderPath;
                            fileNode = fileNode.Parent;
                        }
                        // Searches below the file node for the node with the stored FullPath and
                        // keeps the folder only if that node is checked.
                        if (GetNodeFromPath(fileNode, fl.FullPath))
                        {
                            checkedFolders.Add(fl);
                            folderPaths.Add(folderPath);
                            // The denominator for the percentage: for checked folders of 30 and 10
                            // items the total is 40.
                            totalMessages += fl.messageCount;
                        }
                    }
                }
            });
            // All files merge into one output file named from OutputFolder, "Merged" and index 1.
            CreatePST(OutputFolder, "Merged", 1);
            MessageCount = 0;
            for (int i = 0; i < checkedFolders.Count; i++)
            {
                try
                {
                    // Recreates the folder's path inside the output, giving newly made folders the
                    // source container class.
                    FolderInfo destFolder = AddFolder(folderPaths[i], checkedFolders[i].folderInfo.ContainerClass);
                    // Each folder reopens its own source file, so folders from different files
                    // read from the right store.
                    using (PersonalStorage source = PersonalStorage.FromFile(checkedFolders[i].currentFilePath))
                    {
                        foreach (MessageInfo messageInfo in checkedFolders[i].folderInfo.EnumerateMessages())
                        {
                            try
                            {
                                // A message that fails to extract or add is skipped and does not
                                // raise MessageCount.
                                destFolder.AddMessage(source.ExtractMessage(messageInfo));
                                MessageCount++;
                                // With a total of 40, the tenth copied message gives 10 * 100.0 /
                                // 40 = 25 percent.
                                PercentDone = MessageCount * 100.0 / totalMessages;
                                this.Invoke(ProgressCallback, messageInfo.Subject, folderPaths[i], (int)PercentDone);
                            }
                            catch { }
                        }
                    }
                }
                catch { }
                // Set before UpdateCountLabel runs, on both success and failure of the folder.
                LastFolderPath = folderPaths[i];
                this.Invoke(new MethodInvoker(UpdateCountLabel));
            }
            // The output store is closed only after every folder has been processed.
            ReleaseStore();
            this.Invoke(new MethodInvoker(OpenOutputFolder));
        }

        /// <summary>
        /// Thread entry for the merge; ProgressCallback must exist before the copy loop invokes it.
        /// </summary>
        private void RunProgressThread()
        {

            try
            {
                ProgressCallback = new ProgressDelegate(UpdateProgressMeter);
                ProcessFilesInBackground(null, null);
            }
            catch (ThreadAbortException)
            {
            }
        }
        #region "Method(s)"
        /// <summary>
        /// Starts the merge on a dedicated thread, or resumes the existing thread if it is still
        /// alive.
        /// </summary>
        public void startMerge()
        {
            if (t_BigOperation != null)
            {
                if (t_BigOperation.IsAlive)
                {
                    t_BigOperation.Resume();
                }
                else
                {
                    // A thread created here after an earlier one has ended is marked as
                    // background, while the first thread below is not, so only the first can keep
                    // the process alive until it finishes.
                    t_BigOperation = new Thread(RunProgressThread);
                    t_BigOperation.IsBackground = true;
                    t_BigOperation.Name = "Thread 1 : Splitting PST";
                    t_BigOperation.Priority = ThreadPriority.Highest;
                    t_BigOperation.Start();
                }
            }
            else
            {
                t_BigOperation = new Thread(RunProgressThread);
                t_BigOperation.Name = "Thread 1 : Splitting PST";
                t_BigOperation.Priority = ThreadPriority.Highest;
                t_BigOperation.Start();
            }
        }

        /// <summary>
        /// Finds or creates the output folder for a separator-delimited path, starting from the
        /// output root, and returns the deepest folder. It returns null when no output store is
        /// open, and the caller's catch then skips that folder.
        /// </summary>
        public FolderInfo AddFolder(string folderPath,string FolderType)
        {
            if (createdStorage != null)
            {
                FolderInfo parentFolder = createdStorage.RootFolder;

                // Segments are split on the platform directory separator, the same character the
                // merge used to build the path.
                string[] path = folderPath.Split(System.IO.Path.DirectorySeparatorChar);

                // A null class becomes "IPF.Note"; the listed aliases are mapped to IPF classes,
                // and any other value passes through unchanged.
                if (FolderType == null)
                    FolderType = "IPF.Note";

                if (FolderType == "IPF.Note" || FolderType.ToLower() == "mail")
                    FolderType = "IPF.Note";
                else if (FolderType == "IPF.Folder" || FolderType.ToLower() == "folder")
                    FolderType = "IPF.Folder";
                else if (FolderType == "Sent Items" || FolderType.ToLower() == "sent items")
                    FolderType = "IPF.Note";
                else if (FolderType == "IPF.Appointment" || FolderType.ToLower() == "calender")
                    FolderType = "IPF.Appointment";
                else if (FolderType == "Inbox" || FolderType.ToLower() == "inbox")
                    FolderType = "IPF.Note";


                // The one FolderType is used for every segment that has to be created. For
                // "Inbox\Work" with "IPF.Note", a missing "Inbox" is also made as IPF.Note.
                foreach (string D in path)
                {
                    if (createdStorage != null)
                    {
                        try
                        {
                            IEnumerable<FolderInfo> enu = parentFolder.EnumerateFolders();
                            bool folderExists = false;
                            // The loop does not stop at the first match, so among children with
                            // the same display name the last one is used.
                            foreach (FolderInfo fld in enu)
                            {
                                if (fld.DisplayName == D)
                                {
                                    folderExists = true;
                                    parentFolder = fld;

                                }
                            }
                            // A failure while handling a segment leaves parentFolder at the last
                            // level reached, and the remaining segments continue from there.
                            if (!folderExists)
                            {
                                // Only an empty class is derived from the segment name. Once it is
                                // set, later segments keep it: "Calendar\Sub" makes both folders
                                // IPF.Appointment.
                                if (FolderType == "")
                                {
                                    if (D == "Tasks")
                                    {
                                        FolderType = "IPF.Note";
                                    }
                                    else if (D == "Inbox")
                                    {
                                        FolderType = "IPF.Note";
                                    }
                                    else if (D == "Sent Items")
                                    {
                                        FolderType = "IPF.Note";
                                    }
                                    else if (D == "Calendar")
                                    {
                                        FolderType = "IPF.Appointment";
                                    }
                                    else if (D == "Inbox")
                                    {
                                        FolderType = "IPF.Note";
                                    }
                                    else if (D == "Task")
                                    {
                                        FolderType = "IPF.Task";
                                    }
                                    else
                                    {
                                        FolderType = "IPF.Note";
                                    }
                                }
                                parentFolder = parentFolder.AddSubFolder(D, FolderType);
                            }
                        }
                        catch { }
                    }
                }
                return parentFolder;
            }
            return null;
        }


        /// <summary>
        /// Opens or creates the output PST and stores it in createdStorage for AddFolder and
        /// ReleaseStore.
        /// </summary>
        public void CreatePST(String Path, string PSTStoreName, int index)
        {
            // The backslash is written literally; for example "D:\out", "Merged" and 1 give
            // "D:\out\Merged_SPLIT1.pst".
            string DestPath = Path + "\\" + PSTStoreName + "_SPLIT" + index + ".pst";
            if (!File.Exists(DestPath))
            {
                createdStorage = PersonalStorage.Create(DestPath, FileFormatVersion.Unicode);
            }
            else
            {
                // An existing file is opened rather than replaced, so a second merge adds to what
                // is already there.
                createdStorage = PersonalStorage.FromFile(DestPath, true);
            }
            if (PSTStoreName != "")
            {
                // The store takes the given name as its display name. The standard folders are
                // created so that paths such as "Inbox" match existing folders by name in
                // AddFolder.
                createdStorage.Store.ChangeDisplayName(PSTStoreName);
                // The calls share one try, so an exception from one of them skips all the calls
                // after it.
                try
                {
                    createdStorage.CreatePredefinedFolder("Calendar", StandardIpmFolder.Appointments);
                    createdStorage.CreatePredefinedFolder("Contacts", StandardIpmFolder.Contacts);
                    createdStorage.CreatePredefinedFolder("Journal", StandardIpmFolder.Journal);
                    createdStorage.CreatePredefinedFolder("Inbox", StandardIpmFolder.Inbox);
                    createdStorage.CreatePredefinedFolder("Notes", StandardIpmFolder.Notes);
                    createdStorage.CreatePredefinedFolder("Sent Items", StandardIpmFolder.SentItems);
                    createdStorage.CreatePredefinedFolder("Tasks", StandardIpmFolder.Tasks);
                }catch
                {

                }
            }
        }
        /// <summary>
        /// Closes the output store; any exception, including a store that was never created, is
        /// swallowed.
        /// </summary>
        public void ReleaseStore()
        {
            try
            {
                createdStorage.Dispose();
            }
            catch { }
        }
        /// <summary>
        /// Depth-first search below node, not including node itself, for a node whose FullPath
        /// equals path. It returns that node's Checked state, so false means either not found or
        /// not checked.
        /// </summary>
        public bool GetNodeFromPath(TreeNode node, string path)
        {
            bool currentStatus=false;
            try
            {
                foreach (TreeNode n in node.Nodes)
                {

                    if (n.FullPath == path)
                    {
                        currentStatus=n.Checked;
                        break;
                    }
                    if (n.Nodes.Count>0)
                    {
                        // A true result from a subtree ends the search; a false one lets the
                        // search go on with the next sibling.
                        currentStatus = GetNodeFromPath(n, path);
                        if (currentStatus)
                            break;
                    }                    
                }
            }
            catch { }
            return currentStatus;
        }
        /// <summary>
        /// Recursively counts checked nodes at every depth of the collection.
        /// </summary>
        public int GetCheckedNodesCount(TreeNodeCollection nodes)
        {
            int count = 0;
            foreach (TreeNode n in nodes)
            {
                if (n.Checked)
                    count++;
                count += GetCheckedNodesCount(n.Nodes);
            }
            return count;
        }
        /// <summary>
        /// Returns true only when the activation file exists, parses, and its code matches; any
        /// exception gives false.
        /// </summary>
        private bool software_activation()
        {
            // The full mode needs an activation file whose code is the one the product computes
            // for its serial key on this machine.
            try
            {
                if (!File.Exists(ActivationFileName))
                    return false;
                XElement activation = XElement.Load(ActivationFileName);
                LicenseInfo = new Lisense();
                // A missing element casts to null rather than throwing.
                LicenseInfo.SerialKey = (string)activation.Element("SerialKey");
                LicenseInfo.ActivationCode = (string)activation.Element("ActivationCode");
                // LicenseInfo is kept even when the codes differ.
                return LicenseInfo.ActivationCode == product.ActivationCode(LicenseInfo.SerialKey);
            }
            catch
            {
                return false;
            }
        }
        #endregion
    }

}
