/*
 * Appends a delete button with a 16×16 SVG glyph to a DevExpress button-edit repository item and
 * wires the given click handler to it. The button is either enabled with the tooltip "Supprimer"
 * or disabled with an explanatory tooltip. The two overloads build the same button and differ only
 * in how the permission is decided. Existing buttons on the repository item stay in place.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GARDETOR.Common.UI.V3.Extensions
{
    public static class RepositoryItemButtonEditExtension
    {
        /// <summary>
        /// In this overload, droitUtilisation true means the user may delete, so the button stays
        /// enabled.
        /// </summary>
        public static void AddButtonSupprimer(this RepositoryItemButtonEdit pRepositoryItemButtonEdit, 
            bool droitUtilisation, 
            EventHandler buttonDeleteCreance_Click
        )
        {
            var lButtonSupprimer = new EditorButton();
            lButtonSupprimer.Kind = ButtonPredefines.Glyph;
            lButtonSupprimer.ImageOptions.SvgImage = Properties.Resources.deleteSvg;
            lButtonSupprimer.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            lButtonSupprimer.Click += buttonDeleteCreance_Click;
            if (droitUtilisation)
            {
                lButtonSupprimer.ToolTip = "Supprimer";
            }
            else
            {
                // A disabled button still has the handler attached, but the tooltip tells the user
                // why it is greyed out.
                lButtonSupprimer.Enabled = false;
                lButtonSupprimer.ToolTip = "Vous n'avez pas les droits";
            }
            pRepositoryItemButtonEdit.Buttons.Add(lButtonSupprimer);
        }

        /// <summary>
        /// Each tuple is a possible blocking reason: Item1 true means deletion is refused, and
        /// Item2 is the message to show. True has the opposite meaning from the bool overload.
        /// </summary>
        public static void AddButtonSupprimer(this RepositoryItemButtonEdit pRepositoryItemButtonEdit,
            IEnumerable<Tuple<bool, string>> droitUtilisation,
            EventHandler buttonDeleteCreance_Click
        )
        {
            var lButtonSupprimer = new EditorButton();
            lButtonSupprimer.Kind = ButtonPredefines.Glyph;
            lButtonSupprimer.ImageOptions.SvgImage = Properties.Resources.deleteSvg;
            lButtonSupprimer.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            lButtonSupprimer.Click += buttonDeleteCreance_Click;
            // Example: [(false,"A"),(true,"B"),(true,"C")] disables the button with tooltip "B",
            // the first blocking message. An empty sequence, or one with only false entries,
            // leaves the button enabled.
            if (!droitUtilisation.Any(d => d.Item1))
            {
                lButtonSupprimer.ToolTip = "Supprimer";
            }
            else
            {
                lButtonSupprimer.Enabled = false;
                lButtonSupprimer.ToolTip = droitUtilisation.First(d => d.Item1).Item2;
            }
            pRepositoryItemButtonEdit.Buttons.Add(lButtonSupprimer);
        }
    }
}
