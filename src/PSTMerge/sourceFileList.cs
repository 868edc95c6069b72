using System.Collections.Generic;

namespace PSTMerge
{
    /// <summary>
    /// A source file and, once its tree is loaded, the folders found in it.
    /// </summary>
    public class sourceFileList
    {
        public string FilePath;
        public List<clsFolderList> FolderList;
    }
}
