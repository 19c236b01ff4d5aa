/*
 * Extends the DevExpress accordion with helpers that build top-level groups, optionally filled
 * with plain item elements. Every group created here gets a click handler that queues the collapse
 * of another expanded top-level group on the control's message loop. Separator helpers pick a skin
 * element from the active look-and-feel and paint it along the bottom edge of an element's header.
 * The components container is created in InitializeComponent and released in Dispose.
 */
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GARDETOR.Common.UI.V3
{
    public class BravavelAccordionControl : DevExpress.XtraBars.Navigation.AccordionControl
    {
        private System.ComponentModel.IContainer components;
        public BravavelAccordionControl()
        {
            InitializeComponent();
        }

        public BravavelAccordionControl(System.ComponentModel.IContainer container) 
        { 
            container.Add( this ); 
            InitializeComponent();
        }

        /// <summary>
        /// Creates the group through AjouterGroupeDansAccordeon, then appends one Item-style
        /// element per string, setting only its Text. The color and visibility arguments are passed
        /// in that method's order, which differs from this one's. A null list throws in the foreach
        /// after the group has already been added to the control.
        /// </summary>
        public AccordionControlElement AjouterGroupAvecElementsDansAccordeon(string nomGroupe, string libelleGroupe, bool isGroupVisible, List<string> elementsDuGroupe, Color? groupHeaderColor, bool? ouvrir = null)
        {
            AccordionControlElement group = AjouterGroupeDansAccordeon(nomGroupe, libelleGroupe, groupHeaderColor, isGroupVisible, ouvrir);

            foreach (var nomElement in elementsDuGroupe)
            {
                AccordionControlElement element = new AccordionControlElement()
                {
                    Style = ElementStyle.Item,
                    Text = nomElement

                };
                group.Elements.Add(element);
            }
            return group;
        }

        /// <summary>
        /// Builds a top-level Group element. A null ouvrir leaves it collapsed, and a null color
        /// falls back to Control.DefaultBackColor. The header gets a black border and a bold 10pt
        /// Verdana font.
        /// </summary>
        public AccordionControlElement AjouterGroupeDansAccordeon(string nomGroupe, string libelleGroupe, Color? groupHeaderColor, bool isGroupVisible, bool? ouvrir = null)
        {
            AccordionControlElement groupToAdd = new AccordionControlElement()
            {
                Name = nomGroupe,
                Expanded = ouvrir ?? false,
                Style = ElementStyle.Group,
                Text = libelleGroupe,
                Visible = isGroupVisible,
            };
            groupToAdd.Appearance.Normal.BackColor = groupHeaderColor ?? Control.DefaultBackColor;
            groupToAdd.Appearance.Normal.BorderColor = Color.Black;
            groupToAdd.Appearance.Normal.Font = new Font("Verdana", 10, FontStyle.Bold);
            // Removing the handler before adding it keeps the element subscribed only once, even
            // if it passes through here again.
            groupToAdd.Click -= AccordionElementGroup_Click;
            groupToAdd.Click += AccordionElementGroup_Click;

            Elements.Add(groupToAdd);
            return groupToAdd;
        }

        private void DrawSeparatorLine(object sender, CustomDrawElementEventArgs e)
        {
            if (e.ObjectInfo.Element.Level != 0)
            {
                e.DrawHeaderBackground();
                e.DrawExpandCollapseButton();
                e.DrawImage();
                e.DrawContextButtons();
                e.DrawText();
                DrawSeparator(e.Cache, e.ObjectInfo);
                e.Handled = true;
            }
        }

        #region method

        protected SkinElement GetSeparatorSkinElement(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel)
        {
            // Looks up the accordion skin's separator element; when the active skin has none, the
            // common label-line element is used instead.
            SkinElement res = DevExpress.Skins.AccordionControlSkins.GetSkin(lookAndFeel.ActiveLookAndFeel)[DevExpress.Skins.AccordionControlSkins.SkinSeparator];
            if (res != null) return res;
            return DevExpress.Skins.CommonSkins.GetSkin(lookAndFeel.ActiveLookAndFeel)[DevExpress.Skins.CommonSkins.SkinLabelLine];
        }

        protected void DrawSeparator(GraphicsCache cache, DevExpress.XtraBars.Navigation.AccordionElementBaseViewInfo elementInfo)
        {
            SkinElement separator = GetSeparatorSkinElement(elementInfo.ControlInfo.LookAndFeel);

            // The strip spans the header's full width and sits on its bottom edge, as tall as the
            // skin element's minimum height. For example, a header ending at Y=40 with a minimum
            // height of 2 gives a rectangle from Y=38 to 40.
            Rectangle rect = new Rectangle(elementInfo.HeaderBounds.X, elementInfo.HeaderBounds.Bottom - separator.Size.MinSize.Height,
                elementInfo.HeaderBounds.Width, separator.Size.MinSize.Height);

            SkinElementInfo info = new SkinElementInfo(separator, rect);

            ObjectPainter.DrawObject(cache, SkinElementPainter.Default, info);
        }

        private void AccordionElementGroup_Click(object sender, System.EventArgs e)
        {
            AccordionControlElement element = sender as AccordionControlElement;

            CollapseAllGroups(element);
        }

        /// <summary>
        /// Collapses at most one group per call: the first expanded top-level Group other than
        /// elementToOpen. The loop breaks right after queuing it, and nested elements are never
        /// visited.
        /// </summary>
        public void CollapseAllGroups(AccordionControlElement elementToOpen)
        {
            foreach (var element in Elements)
            {
                if (element.Style == ElementStyle.Group && element.Expanded && element != elementToOpen)
                {
                    // mise en file des actions à faire dès le prochain cycle de gestion des événements UI par les controles.
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        this.CollapseElement(element);
                    }));
                    break;
                }
            }
        }

        #endregion method

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
