using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PSTMerge;

/// <summary>
/// Drives Form1 the way a user does: its own buttons, and the real dialogs that they open.
/// </summary>
static class Ui
{
    public static readonly string Samples = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "samples");

    public static T Get<T>(object owner, string field)
    {
        return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    public static void Click(Form1 form, string button)
    {
        Get<Button>(form, button).PerformClick();
    }

    /// <summary>Runs open, which shows a modal form, and hands that form to act once it is up.</summary>
    public static void Modal(Action open, Action<Form> act)
    {
        Form[] before = Application.OpenForms.Cast<Form>().ToArray();
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f));
            if (modal != null)
            {
                timer.Stop();
                act(modal);
            }
        };
        timer.Start();
        open();
        timer.Stop();
    }

    /// <summary>Presses Next where the code answers with a message box; returns its caption.</summary>
    public static string NextWithMessage(Form1 form)
    {
        string caption = null;
        Modal(() => Click(form, "NextButton"), box => { caption = box.Text; box.Close(); });
        return caption;
    }

    public static void AddFile(Form1 form, string path)
    {
        Modal(() => Click(form, "AddFilesButton"), dialog =>
        {
            dialog.Controls.OfType<ComboBox>().First(c => c.Text == "").Text = path;
            dialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
        });
    }

    /// <summary>Picks a folder in the folder browser by opening its tree down to the folder.</summary>
    public static void ChooseFolder(Form1 form, string path)
    {
        Modal(() => Click(form, "BrowseButton"), dialog =>
        {
            TreeView tree = dialog.Controls.OfType<TreeView>().First();
            PropertyInfo realPath = tree.Nodes[0].GetType().GetProperty("RealPath");
            TreeNode node = tree.Nodes[0];
            while ((string)realPath.GetValue(node) != path)
            {
                node.Expand();
                node = node.Nodes.Cast<TreeNode>().FirstOrDefault(n => path.StartsWith(((string)realPath.GetValue(n)).TrimEnd('/') + "/") || (string)realPath.GetValue(n) == path)
                    ?? node.Nodes.Cast<TreeNode>().First(n => (string)realPath.GetValue(n) == "MyComputer://");
            }
            tree.SelectedNode = node;
            dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
        });
    }

    public static void WaitUntil(Func<bool> condition)
    {
        DateTime end = DateTime.Now.AddSeconds(20);
        while (!condition() && DateTime.Now < end)
            Application.DoEvents();
    }

    /// <summary>Adds the files and presses Next, then waits until their folder trees are loaded.</summary>
    public static Form1 LoadTrees(params string[] files)
    {
        Form1 form = new Form1();
        form.Show();
        foreach (string file in files)
            AddFile(form, Path.Combine(Samples, file));
        Click(form, "NextButton");
        TreeView tree = Get<TreeView>(form, "folderTree");
        WaitUntil(() => tree.Nodes.Count == files.Length && Get<Button>(form, "NextButton").Enabled);
        return form;
    }
}
