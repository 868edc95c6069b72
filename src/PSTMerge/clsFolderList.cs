using System.Windows.Forms;
using Aspose.Email.Storage.Pst;

namespace PSTMerge
{
    /// <summary>
    /// A folder of a source file with the tree node that shows it.
    /// </summary>
    public class clsFolderList
    {
        public string currentFilePath;
        public FolderInfo folderInfo;
        public TreeNode TreeNode;
        public string FullPath;
        public int messageCount;
    }
}
