namespace Compras.AdministradorReportes.Reportes
{
    partial class ReporteModulo3Filtros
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
            this.ImprimirTodos = new DevExpress.XtraReports.Parameters.Parameter();
            this.ClaveInicial = new DevExpress.XtraReports.Parameters.Parameter();
            this.ClaveFinal = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // PieDePagina
            // 
            this.PieDePagina.HeightF = 109.375F;
            // 
            // ImprimirTodos
            // 
            this.ImprimirTodos.Description = "Imprimir todos";
            this.ImprimirTodos.Name = "ImprimirTodos";
            this.ImprimirTodos.Type = typeof(bool);
            this.ImprimirTodos.ValueInfo = "False";
            // 
            // ClaveInicial
            // 
            this.ClaveInicial.Description = "Clave inicial";
            this.ClaveInicial.Name = "ClaveInicial";
            // 
            // ClaveFinal
            // 
            this.ClaveFinal.Description = "Clave final";
            this.ClaveFinal.Name = "ClaveFinal";

            // 
            // ReporteModulo3Filtros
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
            this.ClaveFinal});
            this.Version = "13.2";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
        protected DevExpress.XtraReports.Parameters.Parameter ImprimirTodos;
        protected DevExpress.XtraReports.Parameters.Parameter ClaveInicial;
        protected DevExpress.XtraReports.Parameters.Parameter ClaveFinal;
    }
}
