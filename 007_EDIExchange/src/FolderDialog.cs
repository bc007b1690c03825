/*
 * Shows a modal folder picker that lists the subfolders of a root directory in a tree, loads each
 * level only when needed, and lets the user create, rename and delete folders in place. Load
 * builds the root node and its first level, and pre-expands the ancestors of any preset
 * SelectedPath. Every other node gets an empty placeholder child until it is expanded or clicked;
 * at that point FillSubnode swaps the placeholder for real entries through PopulateTreeView. Each
 * node's Tag holds its full path, which rename, delete and the OK result all read. Creating a
 * folder stores its name in _tempNodeName so that the next AfterExpand can find the new node and
 * open it for editing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HIPAABase.Messages;

namespace EDI_Exchange
{
    public class FolderDialog : Form
    {
        /// <summary>
        /// Display text of the root node; together with a null Parent it is how FillSubnode and the
        /// Delete key recognise the root.
        /// </summary>
        string _shortDirName;

        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private Button btnCreateFolder;
        private TreeView treeViewDir;
        private ImageList imageList1;

        /// <summary>
        /// Directory shown as the tree's root; when null or empty at Load it is replaced by the My
        /// Computer special folder path.
        /// </summary>
        public string RootFolder { get; set; }
        /// <summary>
        /// Read before Load as a path to preselect and expand towards, then cleared; after the user
        /// presses OK it holds the chosen node's full path, or "" if nothing is selected.
        /// </summary>
        public string SelectedPath { get; set; }

        public FolderDialog()
        {
            InitializeComponent();
        }

        public FolderDialog(string pathToRootFolder)
        {
            InitializeComponent();
            RootFolder = pathToRootFolder;
        }

        private void FolderDialog_Load(object sender, EventArgs e)
        {
            // Shows the wait cursor because filling the first level calls GetDirectories once for
            // each subfolder.
            Cursor.Current = Cursors.WaitCursor;
            if (string.IsNullOrEmpty(RootFolder))
            {
                RootFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);
            }
            var rootNode = PrepareTreeView();

            // PopulateTreeView selects the node matching a preset SelectedPath, so the root is
            // selected only when no path was preset.
            if (rootNode != null && PopulateTreeView(rootNode))
            {
                rootNode.Expand();

                if (string.IsNullOrEmpty(SelectedPath))
                {
                    treeViewDir.SelectedNode = rootNode;
                }
            }

            // Clearing the preset means later expansions no longer auto-select or auto-expand, and
            // the property gets a value again only in BtnOK_Click.
            SelectedPath = null;
            treeViewDir.Focus();
            Cursor.Current = Cursors.Default;
        }

        private TreeNode PrepareTreeView()
        {
            treeViewDir.Nodes.Clear();
            // A missing root ends the dialog with Cancel, and the null return makes Load skip
            // population.
            if (!Directory.Exists(RootFolder))
            {
                HIPAAMessageBox.ShowError("There is no such directory " + RootFolder, "Error");
                DialogResult = DialogResult.Cancel;
                Close();
                return null;
            }
            int index = RootFolder.LastIndexOf('\\');
            _shortDirName = RootFolder.Substring(index + 1);
            _shortDirName = _shortDirName.Length == 0 ? RootFolder : _shortDirName;
            var rootNode = new TreeNode(_shortDirName, 0, 0) { Tag = RootFolder };
            treeViewDir.Nodes.Add(rootNode);

            return rootNode;
        }

        /// <summary>
        /// Adds one child node per subdirectory of the node's Tag path and returns false only when
        /// that path no longer exists. A subfolder that is an ancestor of SelectedPath is filled
        /// recursively and expanded. A subfolder whose full path equals SelectedPath becomes the
        /// selection. Any other subfolder that has subfolders of its own gets a placeholder child.
        /// </summary>
        private bool PopulateTreeView(TreeNode currentNode)
        {
            TreeNodeCollection nodeCollection = currentNode.Nodes;
            var dir = (string)currentNode.Tag;

            if (!Directory.Exists(dir))
            {
                HIPAAMessageBox.ShowError("There is no such directory", "Error");
                Close();
                return false;
            }

            DirectoryInfo[] subDirs = new DirectoryInfo(dir).GetDirectories();
            TreeNode selectedNode = null;

            foreach (DirectoryInfo subDir in subDirs)
            {
                var fullDirName = subDir.FullName;

                var currentNode1 = new TreeNode(subDir.Name, 0, 0) { Tag = fullDirName };
                var newNode = currentNode1;
                nodeCollection.Add(newNode);
                var poped = false;

                if (!String.IsNullOrEmpty(SelectedPath))
                {
                    if (fullDirName == SelectedPath)
                    {
                        selectedNode = newNode;
                    }
                    else if (SelectedPath.Contains(fullDirName))
                    {
                        PopulateTreeView(newNode);
                        newNode.ExpandAll();
                        poped = true;
                    }
                }

                // Nodes that were filled recursively already hold real children and must not get a
                // placeholder too.
                if (!poped)
                {
                    // Checks the disk one level deeper so that only folders with subfolders show
                    // an expand glyph.
                    if (new DirectoryInfo(fullDirName).GetDirectories().Length > 0)
                    {
                        newNode.Nodes.Add(""); //just adds a child node for node
                    }
                }
            }

            if (selectedNode != null)
            {
                treeViewDir.SelectedNode = selectedNode;
            }

            return true;
        }

        /// <summary>
        /// Refreshes a node's children from disk by clearing them and calling PopulateTreeView,
        /// which turns a placeholder into real entries and picks up renamed or created folders.
        /// Nodes with no children are left alone, and errors are shown instead of thrown.
        /// </summary>
        private void FillSubnode(TreeNode node)
        {
            if (node == null)
            {
                return;
            }
            // The root's first level is filled once at Load and is not reloaded here.
            if (node.Parent == null && node.Text == _shortDirName) //RootNode
            {
                return;
            }
            try
            {
                TreeNode currentNode = node;
                if (currentNode.Nodes.Count > 0)
                {
                    currentNode.Nodes.Clear(); //clear all subnodes  
                    PopulateTreeView(currentNode);
                }
            }
            catch (Exception exc)
            {
                HIPAAMessageBox.ShowError(exc.Message, "");
            }
        }

        /// <summary>
        /// Runs after every expansion, including the collapse-and-expand that BtnCreateFolder_Click
        /// forces, so a freshly created folder can be located among the reloaded children.
        /// </summary>
        private void TreeViewDir_AfterExpand(object sender, TreeViewEventArgs e)
        {
            FillSubnode(e.Node);
            //"temporary" code to put new created node into edit mode
            if (!string.IsNullOrEmpty(_tempNodeName))
            {
                for (int i = 0; i < e.Node.Nodes.Count; i++)
                {
                    if (e.Node.Nodes[i].Text == _tempNodeName)
                    {
                        // Clearing the name first keeps later expansions from reopening the
                        // editor.
                        _tempNodeName = "";
                        e.Node.Nodes[i].BeginEdit();
                        treeViewDir.SelectedNode = e.Node.Nodes[i];
                        SendKeys.Send("{F2}"); //because node isn't in edit mode
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Delete removes the selected folder from disk and from the tree after confirmation, and
        /// F2 starts renaming the selected node. Neither key acts on the root node.
        /// </summary>
        private void TreeViewDir_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    {
                        TreeNode curNode = treeViewDir.SelectedNode;
                        if (curNode.Parent == null && curNode.Text == _shortDirName) //RootNode
                        {
                            return;
                        }
                        // A node whose folder is already gone is ignored rather than deleted.
                        if (!Directory.Exists((string)curNode.Tag))
                        {
                            return;
                        }

                        {
                            // Both branches delete the directory recursively with
                            // Directory.Delete; Shift only changes the confirmation text. A failed
                            // delete leaves the node in the tree.
                            if (!e.Shift)
                            {
                                if (HIPAAMessageBox.ShowConfirmation("Are you sure to move this folder to Recycle Bin?\r\n\t" + curNode.Text, "Delete folder", MessageBoxButtons.OKCancel) != DialogResult.OK)
                                {
                                    return;
                                }
                                try
                                {
                                    Directory.Delete((string)curNode.Tag, true);
                                }
                                catch (Exception exc)
                                {
                                    HIPAAMessageBox.ShowError(exc.Message, "");
                                    return;
                                }
                                treeViewDir.Nodes.Remove(curNode);
                            }
                            else
                            {
                                if (HIPAAMessageBox.ShowConfirmation("Are you sure to delete this folder?\r\n\t" + curNode.Text, "Delete folder", MessageBoxButtons.OKCancel) != DialogResult.OK)
                                {
                                    return;
                                }
                                try
                                {
                                    Directory.Delete((string)curNode.Tag, true);
                                }
                                catch (Exception exc)
                                {
                                    HIPAAMessageBox.ShowError(exc.Message, "");
                                    return;
                                }
                                treeViewDir.Nodes.Remove(curNode);
                            }
                        }
                        break;
                    }
                case Keys.F2:
                    {
                        {
                            TreeNode curNode = treeViewDir.SelectedNode;
                            if (curNode == null)
                            {
                                return;
                            }
                            if (curNode.Parent == null)
                            {
                                return; //RootNode
                            }
                            if (!curNode.IsEditing)
                            {
                                curNode.BeginEdit();
                            }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Name of a folder just created under a non-root node, waiting for the next AfterExpand to
        /// open its label editor; empty otherwise.
        /// </summary>
        private string _tempNodeName = "";

        /// <summary>
        /// Creates a new folder under the selected node and opens its label for renaming. Names
        /// follow "New folder", then "New folder (2)", "New folder (3)" and so on, taking the first
        /// one that does not exist. For example, if "New folder" and "New folder (2)" exist, the
        /// loop stops at i = 3.
        /// </summary>
        private void BtnCreateFolder_Click(object sender, EventArgs e)
        {
            TreeNode curNode = treeViewDir.SelectedNode;
            if (curNode == null)
            {
                HIPAAMessageBox.ShowWarning("Please select folder!", "Warning");
                return;
            }

            var curDir = curNode.Parent == null ? RootFolder : (string)curNode.Tag;
            const string folderName = "New folder";

            string fullFolderName = string.Format("{0}\\{1}", curDir, folderName);

            var i = 2;
            while (Directory.Exists(fullFolderName))
            {
                fullFolderName = string.Format("{0}\\{1} ({2})", curDir, folderName, i.ToString());
                i++;
            }

            try
            {
                Directory.CreateDirectory(fullFolderName);
            }
            catch (Exception exc)
            {
                HIPAAMessageBox.ShowError(exc.Message, "");
                return;
            }

            int index = fullFolderName.LastIndexOf("\\");
            string newNodeName = fullFolderName.Substring(index + 1);

            _tempNodeName = newNodeName;
            treeViewDir.Focus();
            // A non-root node is collapsed and expanded so that AfterExpand reloads its children
            // from disk and starts editing the new one. The placeholder makes sure the node can
            // expand even if it had no children before.
            if (treeViewDir.SelectedNode.Parent != null)
            {
                if (treeViewDir.SelectedNode.Nodes.Count == 0)
                {
                    treeViewDir.SelectedNode.Nodes.Add(""); //just adds a child node for node
                }
                if (treeViewDir.SelectedNode.IsExpanded)
                {
                    treeViewDir.SelectedNode.Collapse();
                }
                treeViewDir.SelectedNode.Expand();
            }
            else
            {
                var currentNode = new TreeNode(newNodeName, 0, 0) { Tag = fullFolderName };
                curNode.Nodes.Add(currentNode);
                treeViewDir.SelectedNode = currentNode;
                _tempNodeName = "";
                SendKeys.Send("{F2}"); //because node isn't in edit mode
            }
        }

        /// <summary>
        /// Renames the folder on disk when a label edit ends. A null or empty label (edit
        /// cancelled) and an unchanged label do nothing. A name that already exists, or a Move that
        /// fails, cancels the edit and reopens the editor.
        /// </summary>
        private void TreeViewDir_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (String.IsNullOrEmpty(e.Label))
            {
                return;
            }
            if (e.Node.Text == e.Label)
            {
                e.Node.EndEdit(true);
                return;
            }

            int index = ((string)e.Node.Tag).LastIndexOf("\\");
            if (index != -1)
            {
                // Replaces only the last segment of the stored path, e.g. "C:\A\Old" with label
                // "New" gives "C:\A\New".
                string path = ((string)e.Node.Tag).Substring(0, index) + "\\" + e.Label;
                if (Directory.Exists(path))
                {
                    e.CancelEdit = true;
                    HIPAAMessageBox.ShowWarning("Sorry! Such folder already exists!", "");
                    e.Node.BeginEdit();
                    return;
                }
                try
                {
                    Directory.Move((string)e.Node.Tag, path);
                }
                catch (Exception exc)
                {
                    e.CancelEdit = true;
                    HIPAAMessageBox.ShowError(exc.Message, "");
                    e.Node.BeginEdit();
                    return;
                }
                // The new Tag must be stored before FillSubnode so that the reloaded children are
                // built from the renamed path.
                e.Node.Tag = path;
                FillSubnode(e.Node);
                e.Node.EndEdit(false);
            }
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // btnOK has DialogResult.OK, so the form closes after this handler and the caller
            // reads SelectedPath.
            SelectedPath = treeViewDir.SelectedNode != null ? (string)treeViewDir.SelectedNode.Tag : "";
        }

        private void FolderDialog_Shown(object sender, EventArgs e)
        {
            treeViewDir.Focus();
        }

        private void TreeViewDir_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Fires for any click on a node, including its plus sign, and reloads children for
            // nodes that have any.
            FillSubnode(e.Node); //for "+"
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires AfterExpand, NodeMouseClick, KeyDown and AfterLabelEdit to
        /// the handlers above. LabelEdit must stay true for renaming to work.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FolderDialog));
            btnOK = new Button();
            btnCancel = new Button();
            btnCreateFolder = new Button();
            treeViewDir = new TreeView();
            imageList1 = new ImageList(components);
            SuspendLayout();
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Font = new Font("Arial", 9F, FontStyle.Bold);
            btnOK.Location = new Point(245, 401);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(89, 30);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += BtnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 204);
            btnCancel.Location = new Point(340, 401);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 30);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Close";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnCreateFolder
            // 
            btnCreateFolder.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnCreateFolder.Font = new Font("Arial", 9F, FontStyle.Bold);
            btnCreateFolder.Location = new Point(8, 401);
            btnCreateFolder.Name = "btnCreateFolder";
            btnCreateFolder.Size = new Size(142, 30);
            btnCreateFolder.TabIndex = 3;
            btnCreateFolder.Text = "Create Folder";
            btnCreateFolder.UseVisualStyleBackColor = true;
            btnCreateFolder.Click += BtnCreateFolder_Click;
            // 
            // treeViewDir
            // 
            treeViewDir.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            treeViewDir.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            treeViewDir.ImageIndex = 0;
            treeViewDir.ImageList = imageList1;
            treeViewDir.Indent = 10;
            treeViewDir.ItemHeight = 20;
            treeViewDir.LabelEdit = true;
            treeViewDir.Location = new Point(8, 8);
            treeViewDir.Name = "treeViewDir";
            treeViewDir.SelectedImageIndex = 0;
            treeViewDir.ShowLines = false;
            treeViewDir.Size = new Size(432, 383);
            treeViewDir.TabIndex = 0;
            treeViewDir.AfterLabelEdit += TreeViewDir_AfterLabelEdit;
            treeViewDir.AfterExpand += TreeViewDir_AfterExpand;
            treeViewDir.NodeMouseClick += TreeViewDir_NodeMouseClick;
            treeViewDir.KeyDown += TreeViewDir_KeyDown;
            // 
            // imageList1
            // 
            imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = Color.Transparent;
            imageList1.Images.SetKeyName(0, "folder.png");
            // 
            // FolderDialog
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoSize = true;
            ClientSize = new Size(452, 443);
            Controls.Add(treeViewDir);
            Controls.Add(btnCreateFolder);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(420, 420);
            Name = "FolderDialog";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Select Folder";
            Load += FolderDialog_Load;
            Shown += FolderDialog_Shown;
            ResumeLayout(false);
        }
    }
}
