using System.Collections.Generic;

namespace CommonLib
{
    /// <summary>
    /// A node of the procedure picker tree: its data, its parent and its child nodes.
    /// </summary>
    public class rTreeNode
    {
        public TreeData data;
        public rTreeNode parent;
        /// <summary>
        /// Null until the first child is added.
        /// </summary>
        public List<rTreeNode> Nodes;

        public rTreeNode(TreeData aData)
        {
            data = aData;
        }

        public void AddChild(rTreeNode aChild)
        {
            if (Nodes == null)
            {
                Nodes = new List<rTreeNode>();
            }
            aChild.parent = this;
            Nodes.Add(aChild);
        }

        /// <summary>
        /// Returns the direct child with the value key, adding it with the display text when missing.
        /// </summary>
        public rTreeNode EnsureExists(string aValueKey, string aDisplayText)
        {
            if (Nodes != null)
            {
                foreach (rTreeNode tNode in Nodes)
                {
                    if (tNode.data.ValueKey == aValueKey)
                    {
                        return tNode;
                    }
                }
            }
            rTreeNode tChild = new rTreeNode(new TreeData(aValueKey, aDisplayText));
            AddChild(tChild);
            return tChild;
        }
    }

    public class TreeData
    {
        public string ValueKey;
        public string DisplayText;
        public string ToolTipText;
        public string HeaderText;
        public string ProcedureCode;
        public string ProcedurePlanCode;
        public string UMAuhtorizationRequired;
        public string GuidedText;
        public string GuidedTextTitle;
        public string ExtendedProperty;
        /// <summary>
        /// The codes and plans a node still offers, or the leaf nodes of a filter value.
        /// </summary>
        public object Tag;

        public TreeData()
        {
        }

        public TreeData(string aValueKey, string aDisplayText)
        {
            ValueKey = aValueKey;
            DisplayText = aDisplayText;
        }
    }

    /// <summary>
    /// A procedure code or plan code waiting to be resolved into the tree.
    /// </summary>
    public class LeafNode
    {
        public string NodeName;

        public LeafNode(string aNodeName)
        {
            NodeName = aNodeName;
        }
    }
}
