using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace GARDETOR.Common.UI.V3
{
    /// <summary>
    /// Token editor that holds unique Guid tokens and keeps EditValue as a separator-joined list of
    /// their Ids.
    /// </summary>
    public class BravavelTokenEdit : TokenEdit
    {
        private IContainer components;

        public BravavelTokenEdit()
        {
            this.InitializeComponent();
        }

        public BravavelTokenEdit(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
        }

        /// <summary>
        /// Permet de validate un token pour une recherche avancee d'entity mère.
        /// </summary>
        public void ValideToken()
        {
            // Validating and then closing and reopening the text editor commits the typed text as
            // a token and leaves the editor ready for more input.
            base.Validate();
            base.CloseTextEditor(true);
            base.ActivateTextEditor();
        }

        /// <summary>
        /// Permet d'ajouter un token si il exist pas déjà
        /// </summary>
        /// <param name="pDescription"></param>
        /// <param name="pId"></param>
        public void AddToken(string pDescription, Guid pId)
        {
            // Guid.Empty is never stored as a token.
            if (pId == Guid.Empty) return;
            DevExpress.XtraEditors.TokenEditToken tToken = new DevExpress.XtraEditors.TokenEditToken(pDescription, pId);
            // Tokens are compared by Value, so adding the same Id twice is ignored.
            if (!base.Properties.Tokens.Select(t => t?.Value).Contains(tToken?.Value))
            {
                base.Properties.Tokens.Add(tToken);
                if (base.Properties.Tokens.Count == 1)
                {
                    this.EditValue = pId.ToString();
                }
                else
                {
                    // Example: with EditValue "a" and separator ',', adding Id b gives "a,b".
                    this.EditValue = this.EditValue?.ToString() + $"{base.Properties.EditValueSeparatorChar}{pId}";
                }
            }
        }

        /// <summary>
        /// Permet de retiré un token de la colléction et de la liste
        /// </summary>
        /// <param name="pId"></param>
        /// <param name="removeTokenFromList"></param>
        public void RemoveToken(Guid pId, bool removeTokenFromList)
        {
            if (pId == Guid.Empty) return;
            // Throws if any token Value is not a Guid.
            var tTokenInList = base.Properties.Tokens.FirstOrDefault(t => (Guid)t.Value == pId); //FirstOrDefault au cas ou ont saurais quand se produit la condition.
            if (base.Properties.Tokens.Select(t => t?.Value).Contains(tTokenInList?.Value))
            {
                //prendre le token de la colléction
                if (removeTokenFromList) this.Properties.Tokens.Remove(tTokenInList);//on enleveé des ressources si on demande ainsi.
                // The first Id has no leading comma, so its trailing comma is removed, or the Id
                // alone when it is the only one; any other Id is removed together with its leading
                // comma.
                if (this.EditValue.ToString().Split(',').First() == pId.ToString())
                {
                    this.EditValue = this.EditValue.ToString().Replace(new StringBuilder(pId.ToString()).Append(",").ToString(), "");//pour resoudre le spacer lors de l'enlevement de l'item 1 de la liste
                    this.EditValue = this.EditValue.ToString().Replace(pId.ToString(), "");//pour le dernier element
                }
                else
                {
                    this.EditValue = this.EditValue.ToString().Replace(new StringBuilder(",").Append(pId.ToString()).ToString(), "");
                }
            }
        }

        /// <summary>
        /// Permets de récupérer tout les string, d'une liste
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Guid> GetGuids()
        {
            // An empty or whitespace EditValue gives an empty list; empty segments are skipped,
            // and a segment that is not a Guid throws when the result is enumerated.
            if (!String.IsNullOrWhiteSpace(this.EditValue?.ToString()))
            {
                return this.EditValue
                             .ToString()
                             .Split(base.Properties.EditValueSeparatorChar)
                             .Where(g => !String.IsNullOrWhiteSpace(g))
                             ?.Select(g => new Guid(g));
            }
            else return new List<Guid>();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }
    }
}
