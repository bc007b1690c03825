/*
 * Manages a WinForms field-selection tree whose top-level nodes are groups and whose second-level
 * nodes are fields. It also converts the tree's check state to and from a DynamicArray.
 * CheckedNodesInArrays writes each checked node as a path of the form "Group<separator>Field",
 * plus optional display text, and CheckSelectedFieldsInTreeFromDynArray reads that same layout
 * back, either directly or through CheckSelectedFieldsInTree and RegistryUtil. TestFields runs a
 * query that returns no rows against a table for each checked field, and the Names it reports can
 * be passed to UncheckBadNodes. Node roles live only in ForeColor (InactiveNodeColor for optional,
 * red for required, blue for default), so the painting Add* helpers and the color-reading select
 * methods must agree, and the static hook and colors are shared by every tree in the process.
 */
using DynamicArrayNamespace;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace HIPAAUtilities.Database
{
    /// <summary>
    /// Contains methods used to select\deselect\test fields.
    /// </summary>
    public static class SQLSetupUtil
    {
        /// <summary>
        /// Optional hook applied to display text, never to keys, when the Add* helpers create
        /// nodes; when it is null the text is used unchanged. Because it is static, setting it
        /// affects every tree built afterwards, while nodes already added keep their text.
        /// </summary>
        public static Func<string, string> CheckName;
        /// <summary>
        /// Marker string stored in Tag by both AddDefaultNode overloads. Nothing in this class
        /// reads Tag back, so any test against this value is made by callers.
        /// </summary>
        public static string DefaultValue = "DefaultValue";

        /// <summary>
        /// SelectAll skips nodes whose ForeColor equals this value. The comparison happens at
        /// select time, so reassigning it after nodes exist stops the older inactive nodes from
        /// being skipped, and any node painted this color by other code counts as inactive.
        /// </summary>
        public static Color InactiveNodeColor = Color.Gray;

        /// <summary>
        /// Checks selected fields in tree.
        /// </summary>
        /// <param name="reg">The registry util.</param>
        /// <param name="treeView">The tree view.</param>
        public static void CheckSelectedFieldsInTree(RegistryUtil reg, string nameOfTable, TreeView treeView)
        {
            // The result is read in the layout that CheckedNodesInArrays produces: one entry per
            // checked node, with the path in position 1 and optional display text in position 2.
            DynamicArray nodesArray = reg.GetFieldInArray(nameOfTable);
            // With nothing stored, the tree is left as it is. No node is ever unchecked here, so
            // check marks set earlier survive.
            if (nodesArray.Length() > 0) CheckSelectedFieldsInTreeFromDynArray(treeView, nodesArray);
        }

        /// <summary>
        /// Checks the header fields listed by LstEssentialHeaderFields wherever this tree has them.
        /// Each pair names a top-level key and a child key, so only second-level nodes are touched,
        /// and nothing is unchecked.
        /// </summary>
        public static void CheckEssentialHeaderField(TreeView treeView)
        {
            List<EssentialField> fieldsforCheck = LstEssentialHeaderFields();
            // LstEssentialHeaderFields builds a fresh non-empty list on every call, so this guard
            // only matters if that method changes.
            if (fieldsforCheck == null || fieldsforCheck.Count() == 0) return;
            foreach (EssentialField field in fieldsforCheck)
            {
                // The string indexer of TreeNodeCollection returns null for a missing key, so a
                // group absent from this tree skips the pair instead of throwing. A missing field
                // key under a present group is caught by ContainsKey.
                if (treeView.Nodes[field.Key] != null && treeView.Nodes[field.Key].Nodes.ContainsKey(field.Value))
                {
                    // Setting Checked from code raises AfterCheck with TreeViewAction.Unknown,
                    // which SelectChildren ignores. The group node therefore stays as it was, and
                    // no cascade reaches the other fields.
                    treeView.Nodes[field.Key].Nodes[field.Value].Checked = true;
                }
            }
        }

        /// <summary>
        /// Uses the same matching as CheckEssentialHeaderField but is driven by
        /// LstEssentialDetailsFields; pairs whose group or field key is not in this tree are
        /// skipped.
        /// </summary>
        public static void CheckEssentialDetailField(TreeView treeView)
        {
            List<EssentialField> fieldsforCheck = LstEssentialDetailsFields();
            if (fieldsforCheck == null || fieldsforCheck.Count() == 0) return;
            foreach (EssentialField field in fieldsforCheck)
            {
                if (treeView.Nodes[field.Key] != null && treeView.Nodes[field.Key].Nodes.ContainsKey(field.Value))
                {
                    // The group is not checked here. A field can therefore end up checked under an
                    // unchecked group, and TestFields would then skip it, because it only looks at
                    // the children of checked groups.
                    treeView.Nodes[field.Key].Nodes[field.Value].Checked = true;
                }
            }
        }

        /// <summary>
        /// Checks selected fields in tree from dyn array.
        /// </summary>
        /// <param name="treeView">The tree view.</param>
        /// <param name="nodes">The nodes.</param>
        public static void CheckSelectedFieldsInTreeFromDynArray(TreeView treeView, DynamicArray nodes)
        {
            // A null or empty array leaves the tree unchanged.
            if (nodes == null || nodes.Count() == 0) return;
            // Entries are addressed from 1 up to Count() inclusive, the same base
            // CheckedNodesInArrays relies on when it reaches its last entry through Count().
            for (int i = 1; i <= nodes.Count(); i++)
            {
                // Position 1 holds the node path, split into at most two parts on the tree's
                // PathSeparator. With the default backslash, "Patient\PatientLast" gives
                // ["Patient", "PatientLast"], while "Patient" and "Patient\" both give ["Patient"]
                // because empty parts are dropped. Anything after a second separator stays inside
                // the field part.
                var nodeNames = nodes.Value(i, 1).StringValue.Split(new[] { treeView.PathSeparator }, 2,
                    StringSplitOptions.RemoveEmptyEntries);
                // An empty path, or a path whose group key is not a top-level node, is ignored, so
                // saved entries that no longer match the tree do nothing.
                if (nodeNames.Length > 0 && treeView.Nodes.ContainsKey(nodeNames[0]))
                {
                    // Two parts address a field under its group. A field key missing from that
                    // group is ignored.
                    if (nodeNames.Length > 1)
                    {
                        if (treeView.Nodes[nodeNames[0]].Nodes.ContainsKey(nodeNames[1]))
                        {
                            treeView.Nodes[nodeNames[0]].Nodes[nodeNames[1]].Checked = true;
                            // Position 2 is only filled when the saved display text differed from
                            // the key. A non-empty value replaces the node's Text, for example
                            // "Last Name" for key "PatientLast". The Name used for all lookups
                            // never changes.
                            if (!string.IsNullOrEmpty(nodes.Value(i, 2).StringValue))
                            {
                                treeView.Nodes[nodeNames[0]].Nodes[nodeNames[1]].Text =
                                    nodes.Value(i, 2).StringValue;
                            }

                        }
                    }
                    else if (nodeNames.Length == 1)
                    {
                        // A single part addresses the group node itself. Checking it does not
                        // check its fields, because a Checked set from code reaches SelectChildren
                        // as TreeViewAction.Unknown and is ignored there.
                        treeView.Nodes[nodeNames[0]].Checked = true;
                        if (!string.IsNullOrEmpty(nodes.Value(i, 2).StringValue))
                        {
                            treeView.Nodes[nodeNames[0]].Text =
                                nodes.Value(i, 2).StringValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks the selected nodes in arrays.
        /// </summary>
        /// <param name="treeView">The tree view.</param>
        /// <returns>DynamicArray.</returns>
        public static DynamicArray CheckedNodesInArrays(TreeView treeView)
        {
            // Builds the layout that CheckSelectedFieldsInTreeFromDynArray reads back: one entry
            // per checked node, in tree order, with each parent before its own children. Only the
            // first two levels are visited.
            var dynamicArray = new DynamicArray();
            foreach (TreeNode node in treeView.Nodes)
            {
                if (node.Checked)
                {
                    // The Value(Count(), 2) calls below treat the entry written through Field(-1)
                    // as the last one. A checked top-level node is stored by its bare Name.
                    dynamicArray.Field(-1).StringValue = node.Name;
                    // Text is saved only when it differs from the key. Text that CheckName changed
                    // when the node was added also differs, so it is stored and later restored as
                    // is.
                    if (node.Name != node.Text)
                    {
                        // Position 2 of the entry just written carries the display text, for
                        // example path "Patient" with text "Patient Info".
                        dynamicArray.Value(dynamicArray.Count(), 2).StringValue = node.Text;
                    }
                }

                // Children are visited whether or not the parent is checked, so a checked field
                // under an unchecked group is still saved; on reload that field is checked but its
                // group is not.
                foreach (TreeNode child in node.Nodes)
                {
                    if (child.Checked)
                    {
                        // The key is written as "Group<PathSeparator>Field", for example
                        // "Patient\PatientLast" with the default separator. The reading method
                        // splits on the same separator, so changing PathSeparator between saving
                        // and loading stops the entries from matching.
                        dynamicArray.Field(-1).StringValue = child.Parent.Name + treeView.PathSeparator + child.Name;
                        if (child.Name != child.Text)
                        {
                            dynamicArray.Value(dynamicArray.Count(), 2).StringValue = child.Text;
                        }
                    }
                }
            }
            return dynamicArray;
        }

        /// <summary>
        /// Uncheck nodes, which were incorrect in data base.
        /// </summary>
        /// <param name="treeView">The tree view.</param>
        /// <param name="strBadNodes">The STR bad nodes.</param>
        public static void UncheckBadNodes(TreeView treeView, IEnumerable<string> strBadNodes)
        {
            // A null list leaves the tree unchanged.
            if (strBadNodes == null) return;
            foreach (string nodeName in strBadNodes)
            {
                // Find with searchAllChildren set to true matches node Name at every level. A
                // field key that appears under several groups is therefore unchecked in each of
                // them. TestFields reports bare Names rather than paths, and this full search is
                // what ties them back to nodes.
                foreach (TreeNode node in treeView.Nodes.Find(nodeName, true))
                {
                    node.Checked = false;
                    // Only field nodes adjust their group. An unchecked top-level node leaves its
                    // children as they were.
                    if (node.Level > 0)
                    {
                        bool notUncheckParent = false;
                        // The group stays checked while any sibling field is still checked. For
                        // example, unchecking the last checked field of "Patient" also unchecks
                        // "Patient".
                        foreach (TreeNode childNode in node.Parent.Nodes)
                        {
                            if (childNode.Checked)
                            {
                                notUncheckParent = true;
                                break;
                            }
                        }
                        // This assignment can also check a group that was unchecked, as long as it
                        // still has a checked field. Being a change made from code, it reaches
                        // SelectChildren as TreeViewAction.Unknown and does not cascade to the
                        // children.
                        node.Parent.Checked = notUncheckParent;
                    }
                }
            }
        }

        /// <summary>
        /// Tests the fields.
        /// </summary>
        /// <param name="databaseToTest">The database to test.</param>
        /// <param name="treeView">The tree view.</param>
        /// <param name="nameOfTable">The name of table.</param>
        /// <param name="errors">The errors.</param>
        /// <returns>List&lt;System.String&gt;.</returns>
        public static IEnumerable<string> TestFields(DatabaseUtil databaseToTest, TreeView treeView,
            string nameOfTable, out string errors)
        {
            // Tests every checked field against nameOfTable and returns the Names that failed, in
            // tree order, ready for UncheckBadNodes. Only the children of checked groups are
            // tested, and only two levels are visited.
            List<string> badFields = new List<string>();
            errors = "";
            foreach (TreeNode node in treeView.Nodes)
            {
                if (node.Checked)
                {
                    string sql;
                    // A checked top-level node with no children is itself a field and is tested. A
                    // group with children is never tested itself, only its checked children are.
                    if (node.Nodes.Count == 0)
                    {
                        try
                        {
                            // The column expression comes from the node's Text, not its Name,
                            // through Unidata.Field with a space delimiter and position 1.
                            // Failures are recorded under Name, so changing a node's Text changes
                            // what is tested without changing what is reported.
                            string field = Unidata.Field(node.Text, " ", 1);
                            // WHERE 1=0 returns no rows, but the database must still resolve the
                            // table and the column. An unknown column or table therefore raises an
                            // error without any data being read.
                            sql = "SELECT " + field + " FROM " + nameOfTable + " WHERE 1=0";
                            databaseToTest.ExecuteCommand(sql, false);
                        }
                        catch (Exception e)
                        {
                            // Any exception counts as a bad field, including one thrown by
                            // Unidata.Field or by the connection. Every checked field is still
                            // attempted, and each failure adds one message line.
                            badFields.Add(node.Name);
                            errors += e.Message + Environment.NewLine;
                        }
                    }

                    // A checked child under an unchecked group is never reached, because this loop
                    // sits inside the group's Checked test.
                    foreach (TreeNode childNode in node.Nodes)
                    {
                        if (childNode.Checked)
                        {
                            try
                            {
                                string field = Unidata.Field(childNode.Text, " ", 1);
                                sql = "SELECT " + field + " FROM " + nameOfTable + " WHERE 1=0";
                                databaseToTest.ExecuteCommand(sql, false);
                            }
                            catch (Exception e)
                            {
                                badFields.Add(childNode.Name);
                                errors += e.Message + Environment.NewLine;
                            }
                        }
                    }
                }
            }

            // The table header is added only when at least one test failed, so a table without
            // failures leaves errors as "". For example, two failures on table "Claims" give the
            // line "======= Table Claims =======", then both messages, then a trailing blank line.
            if (!string.IsNullOrEmpty(errors))
            {
                errors = "======= Table " + nameOfTable + " =======" + Environment.NewLine + errors +
                         Environment.NewLine;
            }

            return badFields;
        }

        /// <summary>
        /// Tests the fields.
        /// </summary>
        /// <param name="databaseToTest">The database to test.</param>
        /// <param name="treeView">The tree view.</param>
        /// <param name="nameOfTable">The name of table.</param>
        /// <param name="errors">The errors.</param>
        /// <returns>List&lt;System.String&gt;.</returns>
        public static IEnumerable<string> TestFields(DatabaseUtil databaseToTest, TreeView treeView,
            string nameOfTable, System.Text.StringBuilder errors)
        {
            // Tests fields the same way as the string overload, but appends messages to a
            // StringBuilder owned by the caller, so several tables can be tested into one report.
            // The builder must not be null, since its Length is read first.
            List<string> badFields = new List<string>();
            int startLength = errors.Length;
            foreach (TreeNode node in treeView.Nodes)
            {
                if (node.Checked)
                {
                    string sql;
                    // As in the string overload, a checked top-level node without children is
                    // tested itself, while a group with children contributes only its checked
                    // children.
                    if (node.Nodes.Count == 0)
                    {
                        try
                        {
                            string field = Unidata.Field(node.Text, " ", 1);
                            sql = "SELECT " + field + " FROM " + nameOfTable + " WHERE 1=0";
                            databaseToTest.ExecuteCommand(sql, false);
                        }
                        catch (Exception e)
                        {
                            badFields.Add(node.Name);
                            // AppendLine adds the message followed by a newline. Unlike the string
                            // overload, no trailing blank line is added after this table's block.
                            errors.AppendLine(e.Message);
                        }
                    }

                    foreach (TreeNode childNode in node.Nodes)
                    {
                        if (childNode.Checked)
                        {
                            try
                            {
                                string field = Unidata.Field(childNode.Text, " ", 1);
                                sql = "SELECT " + field + " FROM " + nameOfTable + " WHERE 1=0";
                                databaseToTest.ExecuteCommand(sql, false);
                            }
                            catch (Exception e)
                            {
                                badFields.Add(childNode.Name);
                                errors.AppendLine(e.Message);
                            }
                        }
                    }
                }
            }

            // Only text added by this call counts here. Earlier text stays above this table's
            // header.
            if (errors.Length > startLength)
            {
                // Inserting at the starting length puts the header before all of this table's messages.
                errors.Insert(startLength, "======= Table " + nameOfTable + " =======" + Environment.NewLine);
            }

            return badFields;
        }

        /// <summary>
        /// Selects the children.
        /// </summary>
        /// <param name="e">The e.</param>
        public static void SelectChildren(TreeViewEventArgs e, Button btnFields)
        {
            // Setting Checked from code raises AfterCheck with TreeViewAction.Unknown, so
            // returning here keeps this handler from reacting to its own updates below and to
            // those made by the other helpers. Without this check, checking a field would check
            // its group, and that change would in turn check every field in the group.
            if (e.Action == TreeViewAction.Unknown) return;
            // Any change a user makes to a check box disables the given button; nothing in this
            // class enables it again.
            if (btnFields != null) btnFields.Enabled = false;
            // A top-level node pushes its new state to its direct children only; deeper levels are
            // not changed.
            if (e.Node.Parent == null)
            {
                bool nodeVal = e.Node.Checked;
                foreach (TreeNode childNode in e.Node.Nodes)
                {
                    childNode.Checked = nodeVal;
                }
            }
            else
            {
                // Any change a user makes to a field, checking or unchecking, leaves its group
                // checked. Unlike UncheckBadNodes, unchecking the last field here does not uncheck
                // the group.
                e.Node.Parent.Checked = true;
            }
        }

        /// <summary>
        /// Selects all fields.
        /// </summary>
        public static void SelectAll(TreeView treeView)
        {
            // Checks every node not painted InactiveNodeColor, across two levels. The Checked test
            // skips the assignment for nodes that are already checked.
            foreach (TreeNode node in treeView.Nodes)
            {
                // An inactive group is skipped together with all of its children, even children
                // that are active.
                if (node.ForeColor == InactiveNodeColor) continue;
                if (!node.Checked) node.Checked = true;
                // Children of an active group are visited even when the group was already checked.
                foreach (TreeNode childNode in node.Nodes)
                {
                    // Inactive fields under an active group keep their state, so an active group
                    // can end up checked while some of its fields remain unchecked.
                    if (childNode.ForeColor == InactiveNodeColor) continue;
                    if (!childNode.Checked) childNode.Checked = true;
                }
            }
        }

        /// <summary>
        /// Deselects all fields.
        /// </summary>
        public static void SelectNone(TreeView treeView)
        {
            // Clears both levels without exception, including required (red) and inactive nodes.
            // SelectNoneSkipRequired is the variant that keeps required fields checked.
            foreach (TreeNode node in treeView.Nodes)
            {
                if (node.Checked) node.Checked = false;
                foreach (TreeNode childNode in node.Nodes)
                {
                    if (childNode.Checked) childNode.Checked = false;
                }
            }
        }

        /// <summary>
        /// Deselects all except required fields.
        /// </summary>
        public static void SelectNoneSkipRequired(TreeView treeView)
        {
            // Unchecks every field that is not required, and keeps a group checked only while it
            // still holds a checked required field. For example, a group with checked red field A
            // and checked field B ends with A and the group checked and B unchecked.
            foreach (TreeNode node in treeView.Nodes)
            {
                // Stays true unless a checked required child is found, so a group is also
                // unchecked when its required fields were already unchecked.
                bool uncheckParent = true;
                foreach (TreeNode childNode in node.Nodes)
                {
                    if (childNode.Checked)
                    {
                        // Required means a ForeColor equal to Color.Red, as set by SetRequired or
                        // by AddNode with required set to true.
                        if (!IsRequired(childNode))
                        {
                            childNode.Checked = false;
                        }
                        else
                        {
                            uncheckParent = false;
                        }
                    }
                }
                // The group's own color is not consulted, so a checked top-level node with no
                // children is always unchecked here, even if it is red. Using & on two bools gives
                // the same result as &&.
                if (node.Checked & uncheckParent) node.Checked = false;
            }
        }

        /// <summary>
        /// Adds the node optional.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="newNodeName">New name of the node.</param>
        public static void AddNodeOptional(this TreeNode parentNode, string newNodeName)
        {
            // Key and text both come from newNodeName. The chained AddNode overloads apply
            // CheckName to the text only, then the node is painted InactiveNodeColor so that
            // SelectAll passes over it.
            parentNode.AddNode(newNodeName).ForeColor = InactiveNodeColor;
        }

        /// <summary>
        /// Adds the node optional.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="newNodeKey">New Key of the node.</param>
        /// <param name="newNodeName">New name of the node.</param>
        public static void AddNodeOptional(this TreeNode parentNode, string newNodeKey, string newNodeName)
        {
            // The text goes through CheckName here and again inside the AddNode call below, so on
            // the second pass CheckName receives its own output.
            if (CheckName != null)
            {
                newNodeName = CheckName(newNodeName);
            }
            // Required is false, so the node is not checked in advance and only takes the inactive
            // color.
            parentNode.AddNode(newNodeKey, newNodeName, false).ForeColor = InactiveNodeColor;
        }

        /// <summary>
        /// Adds the node optional.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="newNodeKey">New Key of the node.</param>
        /// <param name="newNodeName">New name of the node.</param>
        public static TreeNode AddNodeOptional(this TreeView parentNode, string newNodeKey, string newNodeName)
        {
            // This top-level version returns the new node so that callers can add fields under it.
            // CheckName runs only once here, because Nodes.Add is called directly.
            if (CheckName != null)
            {
                newNodeName = CheckName(newNodeName);
            }
            // TreeNodeCollection.Add(key, text) accepts a key that is already in use. If two
            // groups share a key, the string indexer used elsewhere in this class reaches only one
            // of them.
            var node = parentNode.Nodes.Add(newNodeKey, newNodeName);
            node.ForeColor = InactiveNodeColor;
            return node;
        }

        /// <summary>
        /// Adds the node.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="nodeName">Name of the node.</param>
        public static TreeNode AddNode(this TreeView parentNode, string nodeName)
        {
            // Key and text start as the same string. The collection overload applies CheckName to
            // the text only, so Name keeps the raw value while Text may differ.
            return parentNode.Nodes.AddNode(nodeName, nodeName);
        }

        /// <summary>
        /// Adds a top-level default node whose Tag is DefaultValue and whose ForeColor is blue.
        /// Blue is neither the inactive color nor the required color, so SelectAll checks this node
        /// and SelectNoneSkipRequired unchecks it like any other.
        /// </summary>
        public static TreeNode AddDefaultNode(this TreeView parentNode, string nodeKey, string nodeText)
        {
            if (CheckName != null)
            {
                nodeText = CheckName(nodeText);
            }
            var node = parentNode.Nodes.Add(nodeKey, nodeText);
            // Tag holds the DefaultValue string current at this moment; reassigning DefaultValue
            // later does not change nodes that are already tagged.
            node.Tag = DefaultValue;
            node.ForeColor = Color.Blue;
            return node;
        }

        /// <summary>
        /// Adds the node.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="nodeName">Name of the node.</param>
        /// <param name="nodeText">The node text.</param>
        public static TreeNode AddNode(this TreeView parentNode, string nodeName, string nodeText)
        {
            // CheckName runs here and again in the TreeNodeCollection AddNode overload below, so
            // the text passes through it twice.
            if (CheckName != null)
            {
                nodeText = CheckName(nodeText);
            }
            return parentNode.Nodes.AddNode(nodeName, nodeText);
        }

        /// <summary>
        /// Adds the node.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="nodeName">Name of the node.</param>
        /// <param name="required">if set to <c>true</c> [required].</param>
        public static TreeNode AddNode(this TreeNode parentNode, string nodeName, bool required = false)
        {
            // Uses the node name as both key and text; the overload called applies CheckName to
            // the text once and marks the node required when asked.
            return parentNode.AddNode(nodeName, nodeName, required);
        }

        /// <summary>
        /// Required status is nothing more than the color red plus a check mark. IsRequired reads
        /// the color alone, so unchecking a required node leaves it required, while repainting it
        /// removes the status.
        /// </summary>
        public static void SetRequired(this TreeNode treeNode)
        {
            treeNode.ForeColor = Color.Red;
            treeNode.Checked = true;
        }

        public static bool IsRequired(this TreeNode treeNode)
        {
            // Color equality compares more than the ARGB value: a color built with
            // Color.FromArgb(255, 0, 0) is not equal to Color.Red, so only nodes painted with
            // Color.Red itself count as required.
            return treeNode.ForeColor == Color.Red;
        }

        /// <summary>
        /// Child-level counterpart of the TreeView AddDefaultNode: CheckName is applied once, Tag
        /// is set to DefaultValue, the color is blue, and no check mark is set.
        /// </summary>
        public static TreeNode AddDefaultNode(this TreeNode parentNode, string nodeKey, string nodeText)
        {
            if (CheckName != null)
            {
                nodeText = CheckName(nodeText);
            }
            var node = parentNode.Nodes.Add(nodeKey, nodeText);
            node.Tag = DefaultValue;
            node.ForeColor = Color.Blue;
            return node;
        }
        /// <summary>
        /// Adds the node.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="nodeKey">New Key of the node.</param>
        /// <param name="nodeText">The node text.</param>
        /// <param name="required">if set to <c>true</c> [required].</param>
        public static TreeNode AddNode(this TreeNode parentNode, string nodeKey, string nodeText, bool required = false)
        {
            // The only AddNode overload that can mark a node required. CheckName runs once here,
            // which is the only pass for AddNodeOptional(TreeNode, string) but the second pass for
            // AddNodeOptional(TreeNode, string, string).
            if (CheckName != null)
            {
                nodeText = CheckName(nodeText);
            }
            var nodeAdded = parentNode.Nodes.Add(nodeKey, nodeText);
            // Required nodes get the same red color and check mark as SetRequired gives. If the
            // parent is already in a TreeView, setting Checked raises AfterCheck with
            // TreeViewAction.Unknown, so SelectChildren leaves the parent as it is.
            if (required)
            {
                nodeAdded.ForeColor = Color.Red;
                nodeAdded.Checked = true;
            }
            return nodeAdded;
        }

        /// <summary>
        /// Adds the node.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <param name="nodeName">Name of the node.</param>
        public static TreeNode AddNode(this TreeNodeCollection nodes, string nodeName)
        {
            // Key and text start as the same string; the overload below applies CheckName to the
            // text.
            return nodes.AddNode(nodeName, nodeName);
        }

        /// <summary>
        /// Adds the node.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <param name="nodeKey">New Key of the node.</param>
        /// <param name="nodeText">The node text.</param>
        public static TreeNode AddNode(this TreeNodeCollection nodes, string nodeKey, string nodeText)
        {
            // Every node-adding path in this class ends in this overload, in
            // AddNodeOptional(TreeView), in an AddDefaultNode overload, or in the TreeNode AddNode
            // that takes a key and text, and each of these applies CheckName to the text right
            // before adding.
            if (CheckName != null)
            {
                nodeText = CheckName(nodeText);
            }
            return nodes.Add(nodeKey, nodeText);
        }
        /// <summary>
        /// Checks is any node is checked.
        /// </summary>
        /// <param name="treeView">The tree view.</param>
        /// <returns><c>true</c> if any node was checked, <c>false</c> otherwise.</returns>
        public static bool HasCheckedNodes(this TreeView treeView)
        {
            // True when any top-level node reports a checked field; an empty tree gives false.
            return treeView.Nodes.Cast<TreeNode>().Any(node => node.HasCheckedNodes());
        }

        /// <summary>
        /// Checks is any node is checked.
        /// </summary>
        /// <param name="treeNode">The tree node.</param>
        /// <returns><c>true</c> if any node was checked, <c>false</c> otherwise.</returns>
        public static bool HasCheckedNodes(this TreeNode treeNode)
        {
            // A leaf node answers with its own check mark.
            if (treeNode.Nodes.Count == 0)
            {
                return treeNode.Checked;
            }
            // A node with children ignores its own check mark and asks its descendants, recursing
            // to any depth. For example, a checked group whose fields are all unchecked gives
            // false, while an unchecked group with one checked field gives true.
            return treeNode.Nodes.Cast<TreeNode>().Any(node => node.HasCheckedNodes());
        }
        /// <summary>
        /// Builds a new list of pairs on each call, matched by CheckEssentialHeaderField against
        /// node Names rather than display Text. Some pairs occur more than once; a repeated pair
        /// only sets the same node again.
        /// </summary>
        public static List<EssentialField> LstEssentialHeaderFields()
        {
            // Key names the top-level group node and Value names the field node under it, the two
            // lookups CheckEssentialHeaderField performs.
            var lstEssentialFields = new List<EssentialField>();
            //file
            lstEssentialFields.Add(new EssentialField() { Key = "FileData", Value = "TradingPartnerID" });
            //payer
            lstEssentialFields.Add(new EssentialField() { Key = "DestinationPayer", Value = "PayerName" });
            lstEssentialFields.Add(new EssentialField() { Key = "DestinationPayer", Value = "PayerIDType" });
            lstEssentialFields.Add(new EssentialField() { Key = "DestinationPayer", Value = "PayerID" });
            lstEssentialFields.Add(new EssentialField() { Key = "DestinationPayer", Value = "PayerAddress" });
            lstEssentialFields.Add(new EssentialField() { Key = "DestinationPayer", Value = "PayerAddress2" });
            lstEssentialFields.Add(new EssentialField() { Key = "DestinationPayer", Value = "PayerCity" });
            lstEssentialFields.Add(new EssentialField() { Key = "DestinationPayer", Value = "PayerState" });
            lstEssentialFields.Add(new EssentialField() { Key = "DestinationPayer", Value = "PayerZip" });
            lstEssentialFields.Add(new EssentialField() { Key = "DestinationPayer", Value = "FilingIndicator" });
            lstEssentialFields.Add(new EssentialField() { Key = "DestinationPayer", Value = "InsuranceType" });
            lstEssentialFields.Add(new EssentialField() { Key = "DestinationPayer", Value = "GroupNo" });
            lstEssentialFields.Add(new EssentialField() { Key = "DestinationPayer", Value = "GroupName" });

            //patient
            lstEssentialFields.Add(new EssentialField() { Key = "Patient", Value = "PatientLast" });
            lstEssentialFields.Add(new EssentialField() { Key = "Patient", Value = "PatientFirst" });
            lstEssentialFields.Add(new EssentialField() { Key = "Patient", Value = "PatientMiddle" });
            lstEssentialFields.Add(new EssentialField() { Key = "Patient", Value = "PatientSuffix" });
            lstEssentialFields.Add(new EssentialField() { Key = "Patient", Value = "PatientDOB" });
            lstEssentialFields.Add(new EssentialField() { Key = "Patient", Value = "PatientSex" });
            lstEssentialFields.Add(new EssentialField() { Key = "Patient", Value = "PatientAddress" });
            lstEssentialFields.Add(new EssentialField() { Key = "Patient", Value = "PatientAddress2" });
            lstEssentialFields.Add(new EssentialField() { Key = "Patient", Value = "PatientRelationship" });
            lstEssentialFields.Add(new EssentialField() { Key = "Patient", Value = "PatientCity" });
            lstEssentialFields.Add(new EssentialField() { Key = "Patient", Value = "PatientState" });
            lstEssentialFields.Add(new EssentialField() { Key = "Patient", Value = "PatientZip" });
            lstEssentialFields.Add(new EssentialField() { Key = "Patient", Value = "PatientPaid" });
            //subscriber
            lstEssentialFields.Add(new EssentialField() { Key = "Subscriber", Value = "SubscriberID" });
            lstEssentialFields.Add(new EssentialField() { Key = "Subscriber", Value = "SubscriberLast" });
            lstEssentialFields.Add(new EssentialField() { Key = "Subscriber", Value = "SubscriberFirst" });
            lstEssentialFields.Add(new EssentialField() { Key = "Subscriber", Value = "SubscriberMiddle" });
            lstEssentialFields.Add(new EssentialField() { Key = "Subscriber", Value = "SubscriberSuffix" });
            lstEssentialFields.Add(new EssentialField() { Key = "Subscriber", Value = "SubscriberAddress" });
            lstEssentialFields.Add(new EssentialField() { Key = "Subscriber", Value = "SubscriberAddress2" });
            lstEssentialFields.Add(new EssentialField() { Key = "Subscriber", Value = "SubscriberCity" });
            lstEssentialFields.Add(new EssentialField() { Key = "Subscriber", Value = "SubscriberState" });
            lstEssentialFields.Add(new EssentialField() { Key = "Subscriber", Value = "SubscriberZip" });
            lstEssentialFields.Add(new EssentialField() { Key = "Subscriber", Value = "SubscriberDOB" });
            lstEssentialFields.Add(new EssentialField() { Key = "Subscriber", Value = "SubscriberSex" });
            lstEssentialFields.Add(new EssentialField() { Key = "Subscriber", Value = "SubscriberSSN" });
            lstEssentialFields.Add(new EssentialField() { Key = "Subscriber", Value = "SubscriberAgencyClaimNo" });
            //cob
            lstEssentialFields.Add(new EssentialField() { Key = "COB1", Value = "OtherInsuredLast" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB1", Value = "OtherInsuredFirst" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB1", Value = "OtherInsuredMiddle" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB1", Value = "OtherInsuredSuffix" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB1", Value = "OtherInsuredPolicy" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB1", Value = "OtherInsuredID" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB1", Value = "OtherInsuredDOB" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB1", Value = "OtherInsuredSex" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB1", Value = "OtherPayerGroupName" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB1", Value = "OtherPayerName" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB1", Value = "OtherPayerDocControlNo" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB1", Value = "OtherPayerPriorAuth" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB1", Value = "OtherPayerResponsibility" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB1", Value = "OtherPayerFilingIndicator" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB1", Value = "OtherInsuredID" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB1", Value = "OtherInsuredRelationship" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB1", Value = "OtherPayerBenefitAssign" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB1", Value = "OtherPayerID" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB1", Value = "OtherPayerGroupNo" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB1", Value = "OtherPayerPriorAuth" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB1", Value = "OtherPayerDocControlNo" });

            //claimdata
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "PatientSignatureCode" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "InfoReleaseCode" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "BenefitAssignment" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "AdmissionDate" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "AdmissionHour" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "DischargeHour" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "AccidentDate" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "LastMenstrualPeriod" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "LastDateWorked" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "ReturnToWorkDate" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "HospitalizationBegin" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "HospitalizationEnd" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "Remark1" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "Remark2" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "Remark3" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "Remark4" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "ClaimFrequency" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "ClaimNo" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "ProviderSignature" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "ProviderAcceptsAssignment" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "ServiceDateFrom" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "ServiceDateTo" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "RelatedCauses" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "RelatedCauses2" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "RelatedCausesState" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "RelatedCausesCountry" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "AccidentDate" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "Amount" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "ClearingHouseID" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "MedicalRecordNumber" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "CoveredDays" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "NonCoveredDays" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "COBDays" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "LifeTimeReserveDays" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "AdmissionType" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "AdmissionSource" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "PatientStatus" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "MedicareCrossoverIndicator" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "EstimatedAmountDue" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "PriorAuthorization" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "PayerClaimControlNumber" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "SpecialProgramCode" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "PlaceOfService" });
            //Dental
            lstEssentialFields.Add(new EssentialField() { Key = "DentalClaims", Value = "AppliancePlacementDate" });
            lstEssentialFields.Add(new EssentialField() { Key = "DentalClaims", Value = "OrthodonticYesNo" });
            lstEssentialFields.Add(new EssentialField() { Key = "DentalClaims", Value = "Predetermination" });
            lstEssentialFields.Add(new EssentialField() { Key = "DentalClaims", Value = "ToothStatus" });
            lstEssentialFields.Add(new EssentialField() { Key = "DentalClaims", Value = "OrthodonticTotal" });
            lstEssentialFields.Add(new EssentialField() { Key = "DentalClaims", Value = "AppliancePlacementDate" });
            //ReferringProvider
            lstEssentialFields.Add(new EssentialField() { Key = "ReferringProvider", Value = "RefProvLast" });
            //PCPprovider
            lstEssentialFields.Add(new EssentialField() { Key = "PCProvider", Value = "PCProvLast" });
            //SupervisingProvider
            lstEssentialFields.Add(new EssentialField() { Key = "SupervisingProvider", Value = "SupervProvLast" });
            //PayToAddress
            lstEssentialFields.Add(new EssentialField() { Key = "PayToAddress", Value = "PayToProvID" });
            lstEssentialFields.Add(new EssentialField() { Key = "PayToAddress", Value = "PayToProvIDType" });
            lstEssentialFields.Add(new EssentialField() { Key = "PayToAddress", Value = "PayToProvSpecialty" });
            lstEssentialFields.Add(new EssentialField() { Key = "PayToPayer", Value = "PayToPayerTaxID" });
            lstEssentialFields.Add(new EssentialField() { Key = "PayToAddress", Value = "PayToProvLast" });
            lstEssentialFields.Add(new EssentialField() { Key = "PayToAddress", Value = "PayToProvFirst" });
            lstEssentialFields.Add(new EssentialField() { Key = "PayToAddress", Value = "PayToProvMiddle" });
            lstEssentialFields.Add(new EssentialField() { Key = "PayToAddress", Value = "PayToProvSuffix" });
            lstEssentialFields.Add(new EssentialField() { Key = "PayToAddress", Value = "PayToProvAddress" });
            lstEssentialFields.Add(new EssentialField() { Key = "PayToAddress", Value = "PayToProvAddress2" });
            lstEssentialFields.Add(new EssentialField() { Key = "PayToAddress", Value = "PayToProvCity" });
            lstEssentialFields.Add(new EssentialField() { Key = "PayToAddress", Value = "PayToProvState" });
            lstEssentialFields.Add(new EssentialField() { Key = "PayToAddress", Value = "PayToProvZip" });

            //BillProvider
            lstEssentialFields.Add(new EssentialField() { Key = "BillProvider", Value = "BillProvID" });
            lstEssentialFields.Add(new EssentialField() { Key = "BillProvider", Value = "BillProvSpecialty" });
            lstEssentialFields.Add(new EssentialField() { Key = "BillProvider", Value = "BillProvLast" });
            lstEssentialFields.Add(new EssentialField() { Key = "BillProvider", Value = "BillProvFirst" });
            lstEssentialFields.Add(new EssentialField() { Key = "BillProvider", Value = "BillProvMiddle" });
            lstEssentialFields.Add(new EssentialField() { Key = "BillProvider", Value = "BillProvSuffix" });
            lstEssentialFields.Add(new EssentialField() { Key = "BillProvider", Value = "BillProvAddress" });
            lstEssentialFields.Add(new EssentialField() { Key = "BillProvider", Value = "BillProvAddress2" });
            lstEssentialFields.Add(new EssentialField() { Key = "BillProvider", Value = "BillProvCity" });
            lstEssentialFields.Add(new EssentialField() { Key = "BillProvider", Value = "BillProvState" });
            lstEssentialFields.Add(new EssentialField() { Key = "BillProvider", Value = "BillProvZip" });
            lstEssentialFields.Add(new EssentialField() { Key = "BillProvider", Value = "BillProvTel" });
            lstEssentialFields.Add(new EssentialField() { Key = "BillProvider", Value = "BillProvTelExt" });
            lstEssentialFields.Add(new EssentialField() { Key = "BillProvider", Value = "BillProvFax" });
            lstEssentialFields.Add(new EssentialField() { Key = "BillProvider", Value = "BillProvEmail" });
            lstEssentialFields.Add(new EssentialField() { Key = "BillProvider", Value = "BillProvOtherIDQual1" });
            lstEssentialFields.Add(new EssentialField() { Key = "BillProvider", Value = "BillProvOtherID1" });
            //RenderingProvider
            lstEssentialFields.Add(new EssentialField() { Key = "RenderingProvider", Value = "RendProvLast" });
            lstEssentialFields.Add(new EssentialField() { Key = "RenderingProvider", Value = "RendProvFirst" });
            lstEssentialFields.Add(new EssentialField() { Key = "RenderingProvider", Value = "RendProvMiddle" });
            lstEssentialFields.Add(new EssentialField() { Key = "RenderingProvider", Value = "RendProvSuffix" });
            lstEssentialFields.Add(new EssentialField() { Key = "RenderingProvider", Value = "RendProvIDType" });
            lstEssentialFields.Add(new EssentialField() { Key = "RenderingProvider", Value = "RendProvID" });
            lstEssentialFields.Add(new EssentialField() { Key = "RenderingProvider", Value = "RendProvSpecialty" });

            lstEssentialFields.Add(new EssentialField() { Key = "PayToPayer", Value = "PayToPayerIDType" });
            lstEssentialFields.Add(new EssentialField() { Key = "PayToPayer", Value = "PayToPayerID" });
            lstEssentialFields.Add(new EssentialField() { Key = "PayToPayer", Value = "PayToPayerOtherID" });
            lstEssentialFields.Add(new EssentialField() { Key = "PayToPayer", Value = "PayToPayerOtherIDQual" });
            lstEssentialFields.Add(new EssentialField() { Key = "PayToPayer", Value = "PayToPayerTaxID" });

            lstEssentialFields.Add(new EssentialField() { Key = "RenderingProvider", Value = "RendProvOtherIDQual1" });
            lstEssentialFields.Add(new EssentialField() { Key = "RenderingProvider", Value = "RendProvOtherID1" });


            // PatientID joins the Patient group here. Order within the list has no effect on which
            // nodes end up checked.
            lstEssentialFields.Add(new EssentialField() { Key = "Patient", Value = "PatientID" });
            //Condition
            for (var i = 1; i <= 24; i++)
            {
                // Adds ConditionCode1 through ConditionCode24.
                lstEssentialFields.Add(new EssentialField() { Key = "Condition", Value = "ConditionCode" + i });
            }
            //Occurance
            lstEssentialFields.Add(new EssentialField() { Key = "Occurrence", Value = "OccurranceSpanCode1" });
            lstEssentialFields.Add(new EssentialField() { Key = "Occurrence", Value = "OccurranceSpanFrom1" });
            lstEssentialFields.Add(new EssentialField() { Key = "Occurrence", Value = "OccurranceSpanTo1" });
            lstEssentialFields.Add(new EssentialField() { Key = "Occurrence", Value = "OccurranceSpanCode2" });
            lstEssentialFields.Add(new EssentialField() { Key = "Occurrence", Value = "OccurranceSpanFrom2" });
            lstEssentialFields.Add(new EssentialField() { Key = "Occurrence", Value = "OccurranceSpanTo2" });
            lstEssentialFields.Add(new EssentialField() { Key = "Occurrence", Value = "OccurranceSpanCode3" });
            lstEssentialFields.Add(new EssentialField() { Key = "Occurrence", Value = "OccurranceSpanFrom3" });
            lstEssentialFields.Add(new EssentialField() { Key = "Occurrence", Value = "OccurranceSpanTo3" });
            lstEssentialFields.Add(new EssentialField() { Key = "Occurrence", Value = "OccurranceSpanCode4" });
            lstEssentialFields.Add(new EssentialField() { Key = "Occurrence", Value = "OccurranceSpanFrom4" });
            lstEssentialFields.Add(new EssentialField() { Key = "Occurrence", Value = "OccurranceSpanTo4" });
            //Value Codes (1-24)
            for (var i = 1; i <= 24; i++)
            {
                // Interleaved by index: ValueCode1, ValueAmount1, ValueCode2 and so on up to
                // ValueAmount24, 48 entries in all.
                lstEssentialFields.Add(new EssentialField() { Key = "ValueCodes", Value = "ValueCode" + i});
                lstEssentialFields.Add(new EssentialField() { Key = "ValueCodes", Value = "ValueAmount" + i});
            }
            //cob

            lstEssentialFields.Add(new EssentialField() { Key = "COB1", Value = "OtherPayerInfoRelease" });
            lstEssentialFields.Add(new EssentialField() { Key = "ClaimData", Value = "BenefitAssignment" });

            //cob2
            lstEssentialFields.Add(new EssentialField() { Key = "COB2", Value = "OtherPayer2InfoRelease" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB2", Value = "OtherPayer2BenefitAssign" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB2", Value = "OtherPayer2ID" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB2", Value = "OtherInsured2Last" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB2", Value = "OtherInsured2First" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB2", Value = "OtherInsured2Middle" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB2", Value = "OtherInsured2Suffix" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB2", Value = "OtherInsured2IDQual" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB2", Value = "OtherInsured2ID" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB2", Value = "OtherInsured2Address" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB2", Value = "OtherInsured2Address2" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB2", Value = "OtherInsured2City" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB2", Value = "OtherInsured2State" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB2", Value = "OtherInsured2Zip" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB2", Value = "OtherInsured2Relationship" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB2", Value = "OtherPayer2GroupName" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB2", Value = "OtherPayer2GroupNo" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB2", Value = "OtherPayer2PriorAuth" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB2", Value = "OtherPayer2DocControlNo" });
            lstEssentialFields.Add(new EssentialField() { Key = "COB2", Value = "OtherPayer2Name" });

            //Diagnosis
            lstEssentialFields.Add(new EssentialField() { Key = "Diagnosis", Value = "PrincipalDiagnosis" });
            // The first diagnosis is named PrincipalDiagnosis, so the numbered names run from
            // Diag2 through Diag25.
            for (var i = 2; i <= 25; i++)
            {
                lstEssentialFields.Add(new EssentialField() { Key = "Diagnosis", Value = "Diag" + i });
            }
            lstEssentialFields.Add(new EssentialField() { Key = "Diagnosis", Value = "AdmitDiagnosis" });
            lstEssentialFields.Add(new EssentialField() { Key = "Diagnosis", Value = "ECode" });
            // Plain "ECode" comes first, followed by ECode2 through ECode12.
            for (var i = 2; i <= 12; i++)
            {
                lstEssentialFields.Add(new EssentialField() { Key = "Diagnosis", Value = "ECode" + i });
            }
            //Procedure
            lstEssentialFields.Add(new EssentialField() { Key = "Procedure", Value = "PrincipalProcedureDate" });
            //AttendingProvider
            lstEssentialFields.Add(new EssentialField() { Key = "AttendingProvider", Value = "AttendProvLast" });
            lstEssentialFields.Add(new EssentialField() { Key = "AttendingProvider", Value = "AttendProvFirst" });
            lstEssentialFields.Add(new EssentialField() { Key = "AttendingProvider", Value = "AttendProvMiddle" });
            lstEssentialFields.Add(new EssentialField() { Key = "AttendingProvider", Value = "AttendProvSuffix" });
            lstEssentialFields.Add(new EssentialField() { Key = "AttendingProvider", Value = "AttendProvIDType" });
            lstEssentialFields.Add(new EssentialField() { Key = "AttendingProvider", Value = "AttendProvID" });
            lstEssentialFields.Add(new EssentialField() { Key = "AttendingProvider", Value = "AttendProvOtherIDQual1" });
            lstEssentialFields.Add(new EssentialField() { Key = "AttendingProvider", Value = "AttendProvOtherID1" });
            lstEssentialFields.Add(new EssentialField() { Key = "AttendingProvider", Value = "AttendProvSpecialty" });
            //OperatingProvider
            lstEssentialFields.Add(new EssentialField() { Key = "OperatingProvider", Value = "OperatingProvLast" });
            lstEssentialFields.Add(new EssentialField() { Key = "OperatingProvider", Value = "OperatingProvFirst" });
            lstEssentialFields.Add(new EssentialField() { Key = "OperatingProvider", Value = "OperatingProvMiddle" });
            lstEssentialFields.Add(new EssentialField() { Key = "OperatingProvider", Value = "OperatingProvSuffix" });
            lstEssentialFields.Add(new EssentialField() { Key = "OperatingProvider", Value = "OperatingProvIDType" });
            lstEssentialFields.Add(new EssentialField() { Key = "OperatingProvider", Value = "OperatingProvID" });
            lstEssentialFields.Add(new EssentialField()
                { Key = "OperatingProvider", Value = "OperatingProvOtherIDQual1" });
            lstEssentialFields.Add(new EssentialField() { Key = "OperatingProvider", Value = "OperatingProvOtherID1" });
            // The caller owns the returned list; changing it affects nothing else in this class.
            return lstEssentialFields;


        }

        /// <summary>
        /// Detail-level counterpart of LstEssentialHeaderFields, read by CheckEssentialDetailField.
        /// Group keys such as "Service Information" contain a space and must match the top-level
        /// node key as written.
        /// </summary>
        public static List<EssentialField> LstEssentialDetailsFields()
        {
            var lstEssentialDetailsFields = new List<EssentialField>
            {
                new EssentialField() { Key = "Service Information", Value = "ServiceDateFrom" },
                new EssentialField() { Key = "Service Information", Value = "ServiceDateTo" },
                new EssentialField() { Key = "Service Information", Value = "RevenueCode" },
                //Drugs
                new EssentialField() { Key = "Drugs", Value = "DrugCode" },
                new EssentialField() { Key = "Drugs", Value = "DrugCodeQual" },
                new EssentialField() { Key = "Drugs", Value = "DrugUnitPrice" },
                new EssentialField() { Key = "Drugs", Value = "DrugUnitCode" },
                new EssentialField() { Key = "Drugs", Value = "DrugUnits" },
                //procedures
                new EssentialField() { Key = "Service Information", Value = "ProcedureDescription" },
                new EssentialField() { Key = "Service Information", Value = "ProcedureCode" },
                new EssentialField() { Key = "Service Information", Value = "ProcedureQual" },
                new EssentialField() { Key = "Service Information", Value = "Modifier1" },
                new EssentialField() { Key = "Service Information", Value = "Modifier2" },
                new EssentialField() { Key = "Service Information", Value = "Modifier3" },
                new EssentialField() { Key = "Service Information", Value = "Modifier4" },
                new EssentialField() { Key = "Service Information", Value = "Unit" },
                new EssentialField() { Key = "Service Information", Value = "UnitRate" },
                new EssentialField() { Key = "Service Information", Value = "Quantity" },
                new EssentialField() { Key = "Service Information", Value = "NonCovered" },
                new EssentialField() { Key = "Service Information", Value = "Remark" },
                new EssentialField() { Key = "Service Information", Value = "PlaceOfService" },
                new EssentialField() { Key = "Service Information", Value = "ProsthesisPlacementStatus" },
                new EssentialField() { Key = "Service Information", Value = "EPSDTIndicator" },
                new EssentialField() { Key = "Service Information", Value = "RepricedClaimNo" },
            };


            // A new list is built on every call, so callers may change it freely.
            return lstEssentialDetailsFields;
        }
    }
}
