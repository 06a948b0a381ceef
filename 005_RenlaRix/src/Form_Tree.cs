/*
 * Builds a tree from a flat list by reading each item's Name, ID and Parent properties through
 * reflection, then shows it in the shared modal dialog for picking one node. The list is walked
 * twice: first to make a node per item keyed by ID, then to hang each node under its parent.
 * Because of this, parents may come after their children in the list.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace RenlaRix
{
    /// <summary>
    /// Modal choice of one item of a hierarchical dictionary, built by ID and Parent
    /// </summary>
    public class Form_Tree<T> : Form
    {
        private TreeView treeView1;

        public Form_Tree(string name, List<T> list, object value) : this(name, list, true)
        {
            // The tree is built collapsed first. EnsureVisible then expands the matching node's
            // ancestors, and if several nodes match, the last one stays selected.
            foreach (TreeNode node in nodes)
            {
                if (Form_List<T>.SameID(node.Tag, value))
                {
                    treeView1.SelectedNode = node;
                    node.EnsureVisible();
                }
            }
        }

        public Form_Tree(string name, List<T> list, bool collapseAllNodes)
        {
            treeView1 = new TreeView();
            treeView1.Dock = DockStyle.Fill;
            treeView1.HideSelection = false;
            Dictionary<string, TreeNode> byID = new Dictionary<string, TreeNode>();
            foreach (T item in list)
            {
                TreeNode node = new TreeNode(System.Convert.ToString(Property(item, "Name")));
                node.Tag = item;
                // IDs are compared as strings, so Parent must print the same as its parent's ID.
                // When an ID repeats, only the last node with it can receive children.
                byID[System.Convert.ToString(Property(item, "ID"))] = node;
                nodes.Add(node);
            }
            foreach (TreeNode node in nodes)
            {
                object parent = Property(node.Tag, "Parent");
                TreeNode parentNode;
                // A null or unknown Parent, or one equal to the node's own ID, makes the node a
                // root.
                if (parent != null && byID.TryGetValue(parent.ToString(), out parentNode) && parentNode != node)
                    parentNode.Nodes.Add(node);
                else
                    treeView1.Nodes.Add(node);
            }
            if (!collapseAllNodes)
                treeView1.ExpandAll();
            treeView1.NodeMouseDoubleClick += delegate { if (SelectedItem != null) DialogResult = DialogResult.OK; };
            Form_List<T>.SetupDialog(this, name, treeView1);
        }

        private readonly List<TreeNode> nodes = new List<TreeNode>();

        /// <summary>
        /// Returns null when the type has no public property of that name, so items without a
        /// Parent property all become roots.
        /// </summary>
        private static object Property(object item, string name)
        {
            System.Reflection.PropertyInfo property = item.GetType().GetProperty(name);
            return property == null ? null : property.GetValue(item, null);
        }

        /// <summary>
        /// The chosen item, or null
        /// </summary>
        public object SelectedItem
        {
            get { return treeView1.SelectedNode == null ? null : treeView1.SelectedNode.Tag; }
        }
    }
}
