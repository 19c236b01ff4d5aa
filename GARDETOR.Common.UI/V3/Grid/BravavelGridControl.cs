/*
 * A GridControl whose default view is the custom BravavelGridView. The control registers that
 * view's registrator under a matching name. It adds helpers that attach detail views to the level
 * tree and that gather the selected rows of every BravavelGridView as a typed list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;

namespace GARDETOR.Common.UI.V3.Grid
{
    public class BravavelGridControl : GridControl
    {
        #region ComposantDesinger

        private System.ComponentModel.IContainer components;
        #endregion

        protected override BaseView CreateDefaultView()
        {
            // This name must match the registrator's ViewName, or the view cannot be created.
            return CreateView("BravavelGridView");
        }

        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            // The custom registrator is added after the base ones, so the name requested by
            // CreateDefaultView can be resolved.
            collection.Add(new BravavelGridViewInfoRegistrator());
        }

        public BravavelGridView CreateChildView(string pRelationName, string pChildViewName)
        {
            var view = new BravavelGridView(this);
            view.Name = pChildViewName;
            // The view becomes a top-level detail template under the relation name.
            LevelTree.Nodes.Add(pRelationName, view);
            return view;
        }

        /// <summary>
        /// All views in Views are scanned, including detail views, and selected rows that are not
        /// of type T are skipped.
        /// </summary>
        public List<T> GetCheckedRows<T>()
        {
            var rtn = new List<T>();
            foreach (var baseView in base.Views)
            {
                var odView = baseView as BravavelGridView;
                if (odView != null)
                {
                   foreach (var i in odView.GetSelectedRows())
                    {
                        // Negative handles are group rows, which have no data object.
                        if (i >= 0)
                        {
                            T val;
                            var row = odView.GetRow(i);
                            if (row is T)
                            {
                                val = (T) row;
                                rtn.Add(val);
                            }
                        }
                    }
                }
            }
            return rtn;
        }

        public BravavelGridView CreateChildView(string pRelationName, string pChildViewName, BravavelGridView pBravavelGridView)
        {
            var view = new BravavelGridView(this);
            view.Name = pChildViewName;
            // Only top-level nodes are searched, matched by view Name. The parent must therefore
            // have been added with the two-argument overload.
            var firstOrDefault = LevelTree.Nodes.FirstOrDefault(n => n.LevelTemplate is BravavelGridView && ((BravavelGridView)n.LevelTemplate).Name == pBravavelGridView.Name);
            firstOrDefault.Nodes.Add(pRelationName, view);
            return view;
        }

        #region IDisposable

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
