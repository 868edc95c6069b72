/*
 * Drives Form1 through Ui one wizard step at a time: the title and first page, the file list, the
 * folder tree after loading, unchecking folders, the output folder, the About box, the licence
 * check, and the counting of checked nodes. Every refusal is checked the same way: Next answers
 * with a message box captioned with the product title, and the page stays where it was. The
 * assembly attribute turns off parallel runs, because Ui.Modal takes any form opened after it
 * starts as the dialog it waits for, and a form from another test would be taken instead.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AdvancedWizardControl.WizardPages;
using PSTMerge;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WizardTests
{
    [Fact]
    public void Start_ShowsTheFirstPageInLimitedModeAndNeedsAFile()
    {
        using (Form1 form = new Form1())
        {
            form.Show();
            Product product = new Product();
            // The middle part is the placeholder that StringLookup builds from an id in brackets,
            // so the title is pd_title, then "[8540]", then the version.
            Assert.Equal(product.pd_title + "[8540]" + product.pd_version, form.Text);
            Assert.True(Ui.Get<AdvancedWizardPage>(form, "SelectFilesPage").Visible);

            // With no file listed, Next shows a message and the first page stays up.
            Assert.Equal(product.pd_title, Ui.NextWithMessage(form));
            Assert.True(Ui.Get<AdvancedWizardPage>(form, "SelectFilesPage").Visible);
        }
    }

    [Fact]
    public void FileList_AddsEachFileOnceRemovesAndClears()
    {
        using (Form1 form = new Form1())
        {
            form.Show();
            ListView list = Ui.Get<ListView>(form, "FileListView");
            string office = Path.Combine(Ui.Samples, "Office.pst");
            Ui.AddFile(form, office);
            Ui.AddFile(form, Path.Combine(Ui.Samples, "Home.pst"));
            // Adding Office a second time adds nothing, so the list holds two items, not three.
            Ui.AddFile(form, office);
            Assert.Equal(2, list.Items.Count);
            // The size column shows Length with group separators plus " bytes"; for example, 12345
            // bytes reads "12,345 bytes" in a culture that uses commas.
            Assert.Equal(new FileInfo(office).Length.ToString("N0") + " bytes", list.Items[0].SubItems[1].Text);

            // Remove takes the selected item out of both the list view and SourceFiles, leaving
            // only Home.
            list.Items[0].Selected = true;
            Ui.Click(form, "RemoveButton");
            Assert.Equal(Path.Combine(Ui.Samples, "Home.pst"), Ui.Get<System.Collections.Generic.List<sourceFileList>>(form, "SourceFiles").Single().FilePath);
            Assert.Equal(1, list.Items.Count);

            Ui.Click(form, "ClearButton");
            Assert.Equal(0, list.Items.Count);
            Assert.Empty(Ui.Get<System.Collections.Generic.List<sourceFileList>>(form, "SourceFiles"));
        }
    }

    [Fact]
    public void TreeLoad_ShowsEachFilesFoldersWithCountsAllChecked()
    {
        using (Form1 form = Ui.LoadTrees("Office.pst", "Home.pst"))
        {
            TreeView tree = Ui.Get<TreeView>(form, "folderTree");
            TreeNode office = tree.Nodes[0];
            Assert.Equal(Path.Combine(Ui.Samples, "Office.pst"), office.Text);
            // A node shows the folder name with its message count in brackets, but it is keyed by
            // the bare name, as Nodes["Inbox"] shows.
            Assert.Equal(new[] { "Inbox (2)", "Sent Items (1)" }, office.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("Projects (1)", office.Nodes["Inbox"].Nodes["Projects"].Text);
            Assert.Equal(new[] { "Inbox (1)", "Recipes (2)" }, tree.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text));
            // Every node is checked after loading, so 7 is the number of all nodes in both trees,
            // counting file nodes and nested folders.
            Assert.Equal(7, form.GetCheckedNodesCount(tree.Nodes));
            Assert.True(Ui.Get<AdvancedWizardPage>(form, "MergePage").Visible);
        }
    }

    [Fact]
    public void FolderChoice_UncheckingCascadesAndNoFolderStays()
    {
        using (Form1 form = Ui.LoadTrees("Office.pst"))
        {
            TreeNode office = Ui.Get<TreeView>(form, "folderTree").Nodes[0];
            // Unchecking a folder also unchecks the folders under it, but not its siblings.
            office.Nodes["Inbox"].Checked = false;
            Assert.False(office.Nodes["Inbox"].Nodes["Projects"].Checked);
            Assert.True(office.Nodes["Sent Items"].Checked);

            // Unchecking the file node leaves no folder checked, so Next refuses and MergePage
            // stays.
            office.Checked = false;
            Assert.Equal(new Product().pd_title, Ui.NextWithMessage(form));
            Assert.True(Ui.Get<AdvancedWizardPage>(form, "MergePage").Visible);
        }
    }

    [Fact]
    public void Destination_NeedsAFolderThatBrowseChooses()
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        using (Form1 form = Ui.LoadTrees("Home.pst"))
        {
            // This Next reaches the options page; the next one refuses while no output folder is
            // set.
            Ui.Click(form, "NextButton");
            Assert.Equal(new Product().pd_title, Ui.NextWithMessage(form));
            Assert.True(Ui.Get<AdvancedWizardPage>(form, "OptionsPage").Visible);

            Ui.ChooseFolder(form, folder);
            // Browse writes the chosen folder into OutputPathTextBox.
            Assert.Equal(folder, Ui.Get<TextBox>(form, "OutputPathTextBox").Text);
        }
        Directory.Delete(folder);
    }

    [Fact]
    public void About_ShowsTheProductsValues()
    {
        using (Form1 form = new Form1())
        {
            form.Show();
            string[] texts = null;
            Ui.Modal(() => Ui.Get<ToolStripMenuItem>(form, "AboutMenuItem").PerformClick(), about =>
            {
                texts = about.Controls.OfType<Label>().Select(l => l.Text).ToArray();
                about.Close();
            });
            Product product = new Product();
            Assert.Contains(product.pd_title, texts);
            Assert.Contains(product.company, texts);
            Assert.Contains(product.pd_support, texts);
            Assert.Contains(product.pd_buyurl, texts);
        }
    }

    [Fact]
    public void Licence_IsRefusedWithoutAFileOrWithAWrongCode()
    {
        using (Form1 form = new Form1())
        {
            string file = Path.GetTempFileName();
            File.Delete(file);
            // GetTempFileName creates a file, and deleting it leaves a unique path with nothing at
            // it, which is used here as a missing activation file.
            typeof(Form1).GetField("ActivationFileName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, file);
            MethodInfo check = typeof(Form1).GetMethod("software_activation", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.False((bool)check.Invoke(form, null));

            File.WriteAllText(file, "<Activation><SerialKey>AB12-CD34</SerialKey><ActivationCode>0000</ActivationCode></Activation>");
            // A wrong code is refused, but the serial key has already been read into LicenseInfo.
            Assert.False((bool)check.Invoke(form, null));
            Assert.Equal("AB12-CD34", form.LicenseInfo.SerialKey);

            File.WriteAllText(file, "not xml");
            // Text that is not XML also gives false and does not throw; a throw would reach the
            // test wrapped in a TargetInvocationException from Invoke.
            Assert.False((bool)check.Invoke(form, null));
            File.Delete(file);
        }
    }

    [Fact]
    public void GetCheckedNodesCount_CountsAtEveryDepth()
    {
        using (TreeView tree = new TreeView())
        {
            TreeNode top = tree.Nodes.Add("top");
            // Only a and the deep node c are checked, while top, b and "other" are not, so 2 shows
            // that checked nodes below unchecked parents are counted.
            top.Nodes.Add("a").Nodes.Add("b").Nodes.Add("c").Checked = true;
            top.Nodes[0].Checked = true;
            tree.Nodes.Add("other");
            using (Form1 form = new Form1())
                Assert.Equal(2, form.GetCheckedNodesCount(tree.Nodes));
        }
    }
}
