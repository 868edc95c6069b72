/*
 * Drives Form1 through the whole wizard with Ui, from adding sample files to the finished merge,
 * then reads the merged store back as XML and checks its folders and messages; two tests call
 * Form1's store and tree methods directly instead. Each test gets its own empty temp folder, made
 * in the constructor and deleted with all its contents by Dispose, so MergedStore can expect
 * exactly one file there. MergeInto needs the form to be on the folder-choice page, where
 * Ui.LoadTrees leaves it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using AdvancedWizardControl.WizardPages;
using PSTMerge;
using Xunit;

public class MergeTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test writes into a folder of its own,
    /// named by a fresh GUID.
    /// </summary>
    private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

    public MergeTests()
    {
        Directory.CreateDirectory(folder);
    }

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }

    private XElement MergedStore()
    {
        // Single throws unless the folder holds exactly one file, so a merge that wrote nothing or
        // wrote several files fails here.
        return XElement.Load(Directory.GetFiles(folder).Single());
    }

    private static XElement Folder(XElement parent, string name)
    {
        // Single also fails when no folder, or more than one, at this level has the name.
        return parent.Elements("Folder").Single(f => (string)f.Attribute("DisplayName") == name);
    }

    private static string[] Subjects(XElement folder)
    {
        return folder.Elements("Message").Select(m => (string)m.Attribute("Subject")).ToArray();
    }

    /// <summary>Goes on from the folder choice to the merge into the test's folder; tells whether it ended.</summary>
    private bool MergeInto(Form1 form)
    {
        // The first Next leaves the folder choice for the options page, Browse fills in the output
        // folder, and the second Next starts the merge, which ends on the finish page.
        Ui.Click(form, "NextButton");
        Ui.ChooseFolder(form, folder);
        Ui.Click(form, "NextButton");
        AdvancedWizardPage finish = Ui.Get<AdvancedWizardPage>(form, "FinishPage");
        // WaitUntil gives up after 20 seconds without throwing, so the returned Visible is what
        // tells a merge that ended from one that hung or failed.
        Ui.WaitUntil(() => finish.Visible);
        return finish.Visible;
    }

    [Fact]
    public void Merge_PutsTheCheckedFoldersOfAllFilesIntoOneStore()
    {
        using (Form1 form = Ui.LoadTrees("Office.pst", "Home.pst"))
        {
            bool closed = false;
            form.FormClosed += (s, e) => closed = true;
            // Only Office has a Sent Items folder, so unchecking it leaves out its one message;
            // the last check below still expects an empty Sent Items folder in the merged store.
            Ui.Get<TreeView>(form, "folderTree").Nodes[0].Nodes["Sent Items"].Checked = false;
            Assert.True(MergeInto(form));
            Assert.Equal(100, Ui.Get<ProgressBar>(form, "MigrationProgress").Value);
            XElement store = MergedStore();
            XElement inbox = Folder(store, "Inbox");
            // Folders with the same name merge in the order the files were added: Office's two
            // Inbox messages come first, then Home's one.
            Assert.Equal(new[] { "Quarterly report", "Team lunch", "Holiday photos" }, Subjects(inbox));
            Assert.Equal(new[] { "Kick-off meeting" }, Subjects(Folder(inbox, "Projects")));
            Assert.Equal(new[] { "Apple pie", "Lentil soup" }, Subjects(Folder(store, "Recipes")));
            Assert.Empty(Subjects(Folder(store, "Sent Items")));

            // Next on the finish page, the last page, finishes the wizard, and the form closes,
            // which the FormClosed handler records.
            Ui.Click(form, "NextButton");
            Assert.True(closed);
        }
    }

    [Fact]
    public void Merge_LeavesOutAListedFileThatIsGoneFromTheDisk()
    {
        string gone = Path.Combine(folder, "Gone.pst");
        // The copy exists while it is listed and is deleted before Next, so the tree load meets a
        // listed path that is gone.
        File.Copy(Path.Combine(Ui.Samples, "Home.pst"), gone);
        using (Form1 form = new Form1())
        {
            form.Show();
            Ui.AddFile(form, Path.Combine(Ui.Samples, "Office.pst"));
            Ui.AddFile(form, gone);
            File.Delete(gone);
            Ui.Click(form, "NextButton");
            // Next is enabled again once the tree load is over, the same sign that Ui.LoadTrees
            // waits for.
            Ui.WaitUntil(() => Ui.Get<Button>(form, "NextButton").Enabled);

            // Only Office gets a tree node, so the Inbox then holds only Office's two messages.
            Assert.Single(Ui.Get<TreeView>(form, "folderTree").Nodes);
            Assert.True(MergeInto(form));
            Assert.Equal(new[] { "Quarterly report", "Team lunch" }, Subjects(Folder(MergedStore(), "Inbox")));
        }
    }

    [Fact]
    public void NewStore_IsAPstFileWhoseFoldersGetTheirTypesLevelByLevel()
    {
        using (Form1 form = new Form1())
        {
            // No store has been created yet, and AddFolder gives null.
            Assert.Null(form.AddFolder("Inbox", "IPF.Note"));
            form.CreatePST(folder, "Merged", 1);
            string sep = Path.DirectorySeparatorChar.ToString();
            // The assertions below expect this call to reuse the Inbox that CreatePST already made
            // and not to add a second one.
            Assert.Equal("Inbox", form.AddFolder("Inbox", "IPF.Note").DisplayName);
            // A path with separators makes each missing level; C, asked for with a null type, is
            // expected to get IPF.Note.
            Assert.Equal("C", form.AddFolder("A" + sep + "B" + sep + "C", null).DisplayName);
            // D goes under the existing A, which then holds B and D and is not made twice.
            form.AddFolder("A" + sep + "D", "IPF.Appointment");
            // With an empty type, this folder is expected to end up with IPF.Task.
            form.AddFolder("Task", "");
            form.ReleaseStore();
        }
        Assert.Equal(".pst", Path.GetExtension(Directory.GetFiles(folder).Single()));
        XElement store = MergedStore();
        // No Notes folder was added, so the test expects CreatePST to make it, typed
        // IPF.StickyNote.
        Assert.Equal("IPF.StickyNote", (string)Folder(store, "Notes").Attribute("ContainerClass"));
        Assert.Single(store.Elements("Folder"), f => (string)f.Attribute("DisplayName") == "Inbox");
        XElement a = Folder(store, "A");
        Assert.Equal(new[] { "B", "D" }, a.Elements("Folder").Select(f => (string)f.Attribute("DisplayName")));
        Assert.Equal("IPF.Note", (string)Folder(Folder(a, "B"), "C").Attribute("ContainerClass"));
        Assert.Equal("IPF.Appointment", (string)Folder(a, "D").Attribute("ContainerClass"));
        Assert.Equal("IPF.Task", (string)Folder(store, "Task").Attribute("ContainerClass"));
    }

    [Fact]
    public void GetNodeFromPath_ReadsANestedNodesCheck()
    {
        using (TreeView tree = new TreeView())
        using (Form1 form = new Form1())
        {
            TreeNode file = tree.Nodes.Add("file.pst");
            file.Nodes.Add("Sent Items").Checked = true;
            TreeNode inbox = file.Nodes.Add("Inbox");
            inbox.Checked = true;
            TreeNode projects = inbox.Nodes.Add("Projects");
            TreeNode done = projects.Nodes.Add("Done");
            done.Checked = true;
            // The node is found by its full path under the file node at any depth, and its own
            // check is returned: Projects gives false even though Inbox above it and Done below it
            // are checked.
            Assert.False(form.GetNodeFromPath(file, projects.FullPath));
            Assert.True(form.GetNodeFromPath(file, done.FullPath));
            Assert.True(form.GetNodeFromPath(file, inbox.FullPath));
        }
    }
}
