namespace Compras.AdministradorReportes.Reportes
{
    partial class ReporteOrdenesDeCompraConDetallePorObra
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.PorObra = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // InsertarSaltoDePagina
            // 
            this.InsertarSaltoDePagina.ValueInfo = "";
            // 
            // ImprimirTodos
            // 
            this.ImprimirTodos.ValueInfo = "";
            // 
            // PorObra
            // 
            this.PorObra.Description = "Por obra";
            this.PorObra.Name = "PorObra";

            // 
            // ReporteOrdenesDeCompraConDetallePorObra
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina});
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ImprimirTodos,
            this.ClaveInicial,
            this.ClaveFinal,
            this.InsertarSaltoDePagina,
            this.PorObra});
            this.Version = "13.2";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion


        private DevExpress.XtraReports.Parameters.Parameter PorObra;
    }
}
