/*
 * Serves as the common base of the Compras reports. InitializeComponent creates a BindingSource,
 * makes it the report's DataSource and adds the inherited bands, so subclasses only replace
 * bindingSource.DataSource with their data. GetDatos and GetProjection each open a ComprasContext
 * on ConnectionSingleton.Connection and return a materialized list before disposing it.
 * GetLookUpEdit builds a Clave/Descripción picker that subclasses fill with GetProjection results
 * for parameter editors. The binding source and the Jalrerex.Commons.dll reference are added to
 * what the report saves with its layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Compras.Domain;
using Compras.Domain.Entities;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraReports;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Entities;
using JalreRex.Commons.Services.Reporting.Custom;
using ItemApplication = Compras.Domain.Entities.ItemApplication;

namespace Compras.AdministradorReportes.Reportes
{
    public class ReporteModulo3Base : ReportEcoBase
    {
        private IContainer components;
        public BindingSource bindingSource;
        public List<ParameterInfo> ListInfo = new List<ParameterInfo>();

        public ReporteModulo3Base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns true whatever the base result is.
        /// </summary>
        public override bool PreparaReporte()
        {
            base.PreparaReporte();
            return true;
        }

        public void CargaDatosDecimales()
        {
        }

        /// <summary>
        /// DisplayMember and ValueMember are both Clave, so the editor shows and stores the key
        /// itself. The caption only labels the Clave column, while the Descripcion column header is
        /// fixed.
        /// </summary>
        public LookUpEdit GetLookUpEdit(string caption)
        {
            var l = new LookUpEdit();
            l.Properties.DisplayMember = "Clave";
            l.Properties.ValueMember = "Clave";
            l.Properties.Columns.Add(new LookUpColumnInfo("Clave", 0, caption));
            l.Properties.Columns.Add(new LookUpColumnInfo("Descripcion", 0, "Descripción"));
            l.Properties.NullText = "<Seleccione la Clave>";
            l.Validating += Validating;
            return l;
        }

        /// <summary>
        /// Obtiene datos de la Base de datos a partir de un predicado
        /// </summary>
        /// <param name="predicate"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public virtual List<T> GetDatos<T>(System.Linq.Expressions.Expression<Func<T, bool>> predicate) where T : ItemApplication, new()
        {
            // The context is disposed on return, so lazy navigation properties on the returned
            // entities cannot load afterwards. The predicate runs in the database, where it can
            // follow navigation properties (e.g. p.OrdenDeCompra.ItemId) that are not loaded.
            using (var model = new ComprasContext(ConnectionSingleton.Connection))
            {
                // The explicit cast throws InvalidCastException if GetAll returns anything other
                // than a List<T>.
                return (List<T>)new RepositoryBase<T>(model).GetAll(predicate, (Func<IQueryable<T>, IOrderedQueryable<T>>)null, "");
            }
        }

        /// <summary>
        /// Obtinene datos a partir la base de datos
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public virtual List<T> GetDatos<T>() where T : ItemApplication, new()
        {
            // Each call opens and disposes its own context, so no context is shared between
            // queries.
            using (var model = new ComprasContext(ConnectionSingleton.Connection))
            {
                // This uses the same List<T> cast as the filtered overload, so the same
                // InvalidCastException applies.
                return (List<T>)new RepositoryBase<T>(model).GetAll();
            }
        }

        public virtual List<ItemApplication> GetProjection<T>() where T : ItemApplication, new()
        {
            using (var model = new ComprasContext(ConnectionSingleton.Connection))
            {
                // Projections are materialized before the context is disposed. They come ordered by
                // Clave, so the first and last entries bound the whole key range.
                return new RepositoryBase<T>(model).GetProjection<T>().OrderBy(i => i.Clave).ToList();
            }
        }

        protected override void CollectComponentsToSave(SaveComponentsEventArgs e)
        {
            base.CollectComponentsToSave(e);
            // Adds the binding source to the components saved with the report layout.
            e.Components.Add(bindingSource);
        }

        protected override void CollectReferences(ref string references)
        {
            base.CollectReferences(ref references);
            // The leading semicolon appends to the existing semicolon-separated reference list.
            references += ";Jalrerex.Commons.dll";
        }

        protected override void CollectScripts(ref string scripts)
        {
            base.CollectScripts(ref scripts);
        }

        public virtual List<ItemApplication> ObtenerDatosProyeccion()
        {
            // Reports that offer key choices override this method. On this base it throws
            // NotSupportedException.
            throw new NotSupportedException();
        }

        protected override void CustomOnParametersRequestBeforeShow(ParametersRequestEventArgs e)
        {
            base.CustomOnParametersRequestBeforeShow(e);
        }

        private void Validating(object sender, CancelEventArgs e)
        {
            
        }

        private void VerificaImprimeTodos()
        {
        }

        private void ActivaControles(bool activa)
        {
        }

        private void checkEditImprimirTodos_CheckedChanged(object sender, EventArgs e)
        {
            VerificaImprimeTodos();
        }

        protected override XtraReport CreateClone()
        {
            return (ReporteModulo3Base) base.CreateClone();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the binding source and makes it the report's DataSource. BeginInit/EndInit
        /// bracket the setup so the properties take effect together. The bands added here are the
        /// inherited Detalle, header and footer fields.
        /// </summary>
        private void InitializeComponent()
        {
            this.bindingSource = new System.Windows.Forms.BindingSource();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            
            PieDePagina.HeightF = 105.2083F;
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina});
            this.DataSource = this.bindingSource;
            this.Version = "13.2";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
