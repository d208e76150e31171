/*
 * Helper methods for a form that flattens a tree view, looks up whether the node at a given path
 * is ticked, reads file sizes and rewrites backslash-separated paths. IsNodeChecked only finds
 * nodes already held in the nodeList field. RemoveRootFromPath drops the leading segment of a
 * path, and CombineFolderPath joins the remaining segments onto a base folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Collections.Generic;


namespace QuameDor.projects.OSTConverter
{
    public partial class ExportData : Form
    {
        #region Private Methods
        /// <summary>
        /// Adds descendants depth-first, each child before its own children; the passed node itself
        /// is never added.
        /// </summary>
        public void BuildTreeNodeList(List<TreeNode> Nodes, TreeNode Node)
        {
            foreach (TreeNode TN in Node.Nodes)
            {
                Nodes.Add(TN);
                BuildTreeNodeList(Nodes, TN);
            }
        }
        private bool IsNodeChecked(string path)
        {
            bool status = false;
            // The first node whose FullPath matches decides the result; a path with no match gives
            // false.
            foreach (TreeNode TN in nodeList) {
                if (TN.FullPath == path) {
                    if (TN.Checked) {
                        status = true;
                        break;
                    }
                    else {
                        status = false;
                        break;

                    }
                }
            }
            return status;
        }
        private long GetFileSize(string path)
        {
            long filesize = 0;
            // Any failure, such as a missing file, leaves the size at 0.
            try {
                FileInfo FI = new FileInfo(path);
                filesize = FI.Length;
            }
            catch
            {
            }
            return filesize;
        }
        private string RemoveRootFromPath(string path)
        {
            try
            {
                // Paths without a double backslash come back unchanged.
                if (path.Contains(@"\\"))
                {
                    // Example: a path "a" + two backslashes + "b" + two backslashes + "c" splits
                    // into a, b, c; the first part is dropped, giving "b\c\" with a trailing
                    // single backslash.
                    string[] pathparts = path.Split(new string[] { @"\\" }, StringSplitOptions.RemoveEmptyEntries);
                    if (pathparts.Count() > 0)
                    {
                        string NewPath = "";
                        int intI = 0;
                        foreach (string Part in pathparts)
                        {
                            if (intI > 0)
                            {
                                NewPath = NewPath + Part + @"\";
                            }
                            intI = intI + 1;
                        }
                        path = NewPath;
                    }
                }
            }
            catch
            {
            }
            return path;
        }
        private string CombineFolderPath(string foldername, string folderpath)
        {
            if (!string.IsNullOrEmpty(folderpath))
            {
                // Empty segments from leading, trailing or doubled backslashes are skipped, so
                // "b\c\" appends b, then c.
                string[] folders = folderpath.Split('\\');
                foreach (string folder in folders)
                {
                    if (!string.IsNullOrEmpty(folder))
                    {
                        foldername = Path.Combine(foldername, folder);
                    }
                }
            }
            return foldername;
        }
        #endregion
    }
}
