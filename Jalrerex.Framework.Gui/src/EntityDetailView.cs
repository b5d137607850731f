/*
 * User control that shows one entity through a binding source. SetEntity makes the entity the
 * binding source's data and then calls a hook that subclasses override to react.
 */
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using NHibernate;

using Jalrerex.Framework.Domain.Interfaces;
using Jalrerex.Framework.Gui.Interfaces;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Jalrerex.Framework.Gui
{
    public class EntityDetailView<TEntity, TIdentity>
        : XtraUserControl, IEntityDetailView<TEntity, TIdentity>
    {
        private IEntityDetailControler<TEntity, TIdentity> controler;

        public EntityDetailView()
        {
            InitializeComponent();
        }

        public void SetControler(IEntityDetailControler<TEntity, TIdentity> controler)
        {
            this.controler = controler;
        }

        public void SetEntity(TEntity entity)
        {
            // Controls bound to bsEntidad pick up the new entity, and the hook runs afterwards so
            // it sees the bound data.
            bsEntidad.DataSource = entity;
            this.OnSetEntity();
        }

        protected virtual void OnSetEntity()
        {
        }

        public Control GetControl()
        {
            return this;
        }

        #region Designer created code

        protected System.Windows.Forms.BindingSource bsEntidad;
        /// <summary>
        /// Bound to bsEntidad in InitializeComponent, so it reports errors for whichever entity
        /// SetEntity last assigned.
        /// </summary>
        protected DXErrorProvider dxErrorProvider1;

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.bsEntidad = new System.Windows.Forms.BindingSource();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            ((System.ComponentModel.ISupportInitialize)(this.bsEntidad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            this.dxErrorProvider1.DataSource = this.bsEntidad;
            // 
            // EntityDetailView
            // 
            this.Name = "EntityDetailView";
            this.Size = new System.Drawing.Size(288, 163);
            ((System.ComponentModel.ISupportInitialize)(this.bsEntidad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
