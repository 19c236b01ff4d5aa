/*
 * Extends the Windows Forms tree view in two ways. It raises itemActivated with the Tag of the
 * selected node when the tree is double-clicked. It also rebuilds the tree from an XML document.
 * LoadXML clears the nodes and hands the document to a recursive converter that adds one tree node
 * per XML node, attributes first and then child nodes, labelling each by its node type.
 */
using System;
using System.ComponentModel;
using System.Collections;					// Enumerators
using System.Text;
using System.Xml;
using System.Windows.Forms;
using GARDETOR.Common.UI;

namespace GARDETOR.Common.UI.Controls
{
    /// <summary>
    /// Composant étendant un TreeView pour permettre une gestion des items
    /// </summary>    
    public class GITreeView : System.Windows.Forms.TreeView
    {

        /// <summary>
        /// Constructeur
        /// </summary>
        public GITreeView()
        {
        }


        /// <summary>
        /// Evènement indiquant qu'un item de l'arbre a été activé (double click ou autrement)
        /// </summary>
        public event ItemEventHandler itemActivated;

        /// <summary>
        /// Accède à item sélectionné
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedItem
        {
            get
            {
                // Returns the selected node's Tag; nodes built by LoadXML set no Tag and so yield
                // null here.
                if (this.SelectedNode != null && this.SelectedNode.Tag != null) return this.SelectedNode.Tag;
                return null;
            }

        }

        /// <summary>
        /// Evènement indiquant qu'un item a été double cliqué
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            // The base handler runs first; the event fires only when a node with a non-null Tag is
            // selected and at least one handler is subscribed.
            base.OnDoubleClick(e);
            object selectedItem = this.SelectedItem;
            if (selectedItem != null && this.itemActivated != null)
            {
                this.itemActivated(this, new ItemEventArgs(selectedItem));
            }
        }

        /// <summary>
        /// Construit l'arbre avec le code xml passé en paramètres
        /// </summary>
        /// <param name="xmlDoc"></param>
        public void LoadXML(System.Xml.XmlDocument xmlDoc)
        {
            this.Nodes.Clear();
            if (xmlDoc != null)
            {
                // The document node itself becomes the single root, named by XmlDocument.Name
                // ("#document"), with the declaration and root element beneath it.
                ConvertXmlNodeToTreeNode(xmlDoc, this.Nodes);
            }
        }

        private void ConvertXmlNodeToTreeNode(System.Xml.XmlNode xmlNode, TreeNodeCollection treeNodes)
        {
            // The node is added with its Name as text, and the switch then replaces that text for
            // some node types; other types, such as whitespace or the document node, keep their
            // Name.
            TreeNode newTreeNode = treeNodes.Add(xmlNode.Name);
            switch (xmlNode.NodeType)
            {
                case System.Xml.XmlNodeType.ProcessingInstruction:
                case System.Xml.XmlNodeType.XmlDeclaration:
                    newTreeNode.Text = xmlNode.Name;
                    break;
                case System.Xml.XmlNodeType.Element:
                    newTreeNode.Text = xmlNode.Name;
                    break;
                case System.Xml.XmlNodeType.Attribute:
                    // Attribute nodes show the prefix plus the name; the attribute's value becomes
                    // a Text child through the ChildNodes loop below.
                    newTreeNode.Text = new System.Text.StringBuilder("ATTRIBUTE: ").Append(xmlNode.Name).ToString();
                    break;
                case System.Xml.XmlNodeType.Text:
                case System.Xml.XmlNodeType.CDATA:
                    // Text and CDATA nodes show their content, so <a>hi</a> gives an "a" node with
                    // a child "hi".
                    newTreeNode.Text = xmlNode.Value;
                    break;
                case System.Xml.XmlNodeType.Comment:
                    newTreeNode.Text = new System.Text.StringBuilder("<!--").Append(xmlNode.Value).Append("-->").ToString();
                    break;
            }

            // Attributes is null for non-element nodes, hence the check; attributes are added
            // before children, so they appear first under each element.
            if (xmlNode.Attributes != null)
            {
                foreach (XmlAttribute attribut in xmlNode.Attributes)
                {
                    ConvertXmlNodeToTreeNode(attribut, newTreeNode.Nodes);
                }
            }
            foreach (System.Xml.XmlNode xmlNodeChild in xmlNode.ChildNodes)
            {
                ConvertXmlNodeToTreeNode(xmlNodeChild, newTreeNode.Nodes);
            }
        }
    }
}
