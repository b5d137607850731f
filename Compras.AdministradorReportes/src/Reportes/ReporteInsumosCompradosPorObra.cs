using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Data;
using System.Linq.Expressions;
using System.Linq;
using DevExpress.Office.Utils;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using Jalrerex.Commons.Util;
using Controllers;
using JalreRex.Commons.Services.Reporting.Custom;
using Compras.Domain;
using Compras.Domain.Entities;
using Compras.AdministradorReportes.Datos;


namespace Compras.AdministradorReportes.Reportes {
    [ReportePublicoAttribute]
    [DisplayName("Compras de insumos")]
    public class ReporteInsumosCompradosPorObra : ReporteMaestroDetalleBase {
        /// <summary>
        /// Null until PreparaReporte assigns it. The row handler reads it.
        /// </summary>
        public DatosReporteInsumosCompradosPorObra datos;

        #region Parámetros propios
        /// <summary>
        /// Both lists are reloaded before the parameter dialog and again in GetDatos. They come
        /// ordered by Clave, so the first and last entries bound the full key range.
        /// </summary>
        private List<ItemApplication>  oc {
            get;
            set;
        }
        private List<ItemApplication> proys {
            get;
            set;
        }
        #endregion

        #region Componentes
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region constructor

        public ReporteInsumosCompradosPorObra() {
            InitializeComponent();

            // The type is the design-time source; PreparaReporte replaces it with a loaded
            // instance.
            this.bindingSource.DataSource = typeof(DatosReporteInsumosCompradosPorObra);
            //Campo que tiene detalles en el origen de datos
            DataMember = "InsumosAcumulados";
        }

        #endregion
        #region Implementacion de la clase ReporteMaestroDetalleBase

        /// <summary>
        /// Prepara el reporte, creando el ORIGEN de DATOS que sera usado para vincular a la
        /// plantilla de impresion. En este caso se crea DatosReporteInsumosCompradosPorObra que contiene
        /// los insumos acumulados y sus detalles 
        /// </summary>
        /// <returns></returns>
        public override bool PreparaReporte() {
            base.PreparaReporte();
            datosReporte = new DatosReporteInsumosCompradosPorObra();
            datos = (DatosReporteInsumosCompradosPorObra)datosReporte;

            // Every detail line is loaded here at once, so the row handler needs no database
            // access.
            datos.InsumosAcumulados = GetDatos();

            //Filtrar los datos a considerar
            datos.InsumosAcumulados = FiltraDatos(datos.InsumosAcumulados);
            //Complentement la información para mostrarla en el reporte
            ComplementaDatos(datos.InsumosAcumulados);

            datos.Detalles = new List<DetalleInsumoAcumulado>();

            bindingSource.DataSource = datosReporte;
            // The handler is added on every call, so it runs once for each earlier call of this
            // method.
            DataSourceRowChanged += new DataSourceRowEventHandler(DataSourceRowMaestroChanged);
            return true;
        }

        /// <summary>
        /// Método que recupera los datos necesarios para la impresión del reporte de manera óptima
        /// </summary>
        /// <returns>Una lista con los insumos comprados acumulados por OC con el rango de datos especificado</returns>
        public List<InsumoAcumulado> GetDatos() {
            List<InsumoAcumulado> insumosComprados = new List<InsumoAcumulado>();
            using (var contexto = new ComprasContext(ConnectionSingleton.Connection)){
                //Establecer los campos necesarios para la selección de datos en el reporte
                IOrderedEnumerable<Insumo> insumos = contexto.Recursos.Select(x => x).ToList().OrderBy(x => x.Clave);
                oc = GetProjection<OrdenDeCompra>();
                proys = GetProjection<Proyecto>();

                //Definir los datos por defecto
                string sClaveInicialOC, sClaveFinalOC, sProyectoInicial, sProyectoFinal;
                // A checked flag means all orders: the range becomes the first and last keys. An
                // empty projection makes First throw.
                if ((bool)ImprimirPorOC.Value) {
                    sClaveInicialOC = oc.First().Clave;
                    sClaveFinalOC = oc.Last().Clave;
                }
                else {
                    sClaveInicialOC = (string)ClaveInicialOC.Value;
                    sClaveFinalOC = (string)ClaveFinalOC.Value;
                }
                string sClaveInicial, sClaveFinal;
                // A checked flag means all insumos, taken from the sorted catalogue.
                if ((bool)ImprimirTodos.Value) {
                    sClaveInicial = insumos.First().Clave;
                    sClaveFinal = insumos.Last().Clave;
                }
                else {
                    sClaveInicial = (string)ClaveInicial.Value;
                    sClaveFinal = (string)ClaveFinal.Value;
                }
                // A checked flag means all projects, taken from the first and last project keys.
                if ((bool)ImprimirPorProyecto.Value) {
                    sProyectoInicial = proys.First().Clave;
                    sProyectoFinal = proys.Last().Clave;
                }
                else {
                    sProyectoInicial = (string)ProyectoInicial.Value;
                    sProyectoFinal= (string)ProyectoFinal.Value;
                }
                //Definir las fechas por defecto
                DateTime fechaInicial;
                DateTime fechaFinal;
                // All dates: the range spans the oldest and newest order. These aggregates fail
                // when there are no orders.
                if ((bool)ImprimirPorFecha.Value) {
                    fechaInicial = contexto.OrdenesDeCompra.Min(x => x.Fecha);
                    fechaFinal = contexto.OrdenesDeCompra.Max(x => x.Fecha);
                    FechaFinal.Value = fechaFinal;
                }
                else {
                    //Obtener los datos ingresados por el usuario en la vista previa del reporte
                    fechaInicial = (DateTime)FechaInicial.Value;
                    // The time of day is dropped: for example, 14:30 on the start day becomes
                    // 00:00 of that day.
                    fechaInicial = new DateTime(fechaInicial.Year, fechaInicial.Month, fechaInicial.Day, 0, 0, 0); //Desde el inicio del día inicial
                    fechaFinal = (DateTime)FechaFinal.Value;
                    // For example, a final date at 09:15 becomes 23:59:59.9999999 of that day, so
                    // orders from any time that day pass the <= test.
                    fechaFinal = new DateTime(fechaFinal.Year, fechaFinal.Month, fechaFinal.Day, 0, 0, 0).AddDays(1).AddTicks(-1); //Hasta el último instante del día final, para incluirlo todo
                    // The parameter shows only the date, while the query keeps the end-of-day
                    // value in fechaFinal.
                    FechaFinal.Value = fechaFinal.Date; //Sin la hora, para que el textbox ya salga como se debe
                }
                // The bounds are written back so the parameters hold the ranges actually used,
                // including the defaults taken from the all-values flags.
                ClaveInicialOC.Value = sClaveInicialOC;
                ClaveFinalOC.Value = sClaveFinalOC;
                FechaInicial.Value = fechaInicial;
                ProyectoInicial.Value = sProyectoInicial;
                ProyectoFinal.Value = sProyectoFinal;
                ClaveInicial.Value = sClaveInicial;
                ClaveFinal.Value = sClaveFinal;
                
                //Obtener los datos de la base de datos de manera optimizada
                var ordenesCompraIntervalo = from oc in contexto.OrdenesDeCompra where (string.Compare(oc.Clave, sClaveInicialOC) >= 0) && (string.Compare(oc.Clave, sClaveFinalOC) <= 0) &&
                                             (string.Compare(oc.ProyectoClave, sProyectoInicial) >= 0) && (string.Compare(oc.ProyectoClave, sProyectoFinal) <= 0) &&
                                             (oc.Fecha >= fechaInicial) && (oc.Fecha <= fechaFinal) select oc;
                // Kept as an expression so that SelectMany, together with the order filter above,
                // is translated to SQL. Both ranges are inclusive at each end, and the database
                // collation decides the key order.
                Expression<Func<OrdenDeCompra, IEnumerable<DetalleOrdenDeCompra>>> detallesIntComprador = (d =>
                d.Detalles.Where(x => (string.Compare(x.ClaveDelInsumo, sClaveInicial) >= 0) && (string.Compare(x.ClaveDelInsumo, sClaveFinal) <= 0)));
                // Each group is one insumo. Each element pairs an order with one of its detail
                // lines. The query runs in the foreach below, while the context is still open.
                var ordenxDetallesCompra = from oc in ordenesCompraIntervalo.SelectMany(detallesIntComprador, (oc, dets) => new { oc, dets }) group oc by oc.dets.ClaveDelInsumo into compraAcumulada select compraAcumulada;

                foreach (var insumosIguales in ordenxDetallesCompra) {
                    var insumo = new InsumoAcumulado() {
                        Clave = insumosIguales.Key,
                        Detalles = new BindingList<DetalleInsumoAcumulado>()
                    };

                    // Linear search of the in-memory catalogue. If the key is missing, the
                    // descriptive fields keep their defaults.
                    var insumoDelCatalogo = insumos.FirstOrDefault(x => x.Clave == insumo.Clave);

                    foreach (var compra in insumosIguales) {
                        if (insumoDelCatalogo != null) {
                            insumo.Descripcion = insumoDelCatalogo.Descripcion;
                            insumo.Indivisible = insumoDelCatalogo.Indivisible;
                            insumo.UnidadVista = insumoDelCatalogo.UnidadVista;
                            insumo.ValorDeUso = insumoDelCatalogo.ValorDeUso;
                            insumo.UnidadBase = insumoDelCatalogo.UnidadBase;
                            insumo.ClaveFamilia = insumoDelCatalogo.ClaveFamilia;
                            insumo.CategoriaDeManejo = insumoDelCatalogo.CategoriaDeManejo;
                            insumo.UnidadDeManejo = insumoDelCatalogo.UnidadDeManejo;
                            insumo.UnidadUniversal = insumoDelCatalogo.UnidadUniversal;
                            insumo.Corporativo = insumoDelCatalogo.Corporativo;
                        }
                        // One detail for each order line. An order with two lines for the same
                        // insumo yields two details.
                        insumo.Detalles.Add(new DetalleInsumoAcumulado {
                            Cantidad = compra.dets.Cantidad,
                            Precio = compra.dets.Precio,
                            Moneda = compra.dets.Moneda,
                            Unidad = compra.dets.Unidad,
                            ClaveOC = compra.oc.Clave,
                            DescripcionOC = compra.oc.Descripcion,
                            FechaOC = compra.oc.Fecha
                        });
                    }
                    // Every group has at least one line, so every insumo has details. No ordering
                    // is applied to the groups, so the list follows the order the database returns
                    // them in.
                    insumosComprados.Add(insumo);
                }

            }
            return insumosComprados;

        }

        /// <summary>
        /// Este el método donde se implementa cualquier cosa extra que quiera considerar a los 
        /// datos para el reporte. Independientemente de los criterios de selección.
        /// </summary>
        /// <param name="insumosAcumulados"></param>
        public virtual void ComplementaDatos(IList<InsumoAcumulado> insumosAcumulados) {
        }


        /// <summary>
        /// Este evento se da cuando cambia el maestro, es decir el insumo acumulado, se 
        /// actualizan los datos para que se imprima el detalle correcto.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DataSourceRowMaestroChanged(object sender,
                                        DataSourceRowEventArgs e) {
            int currentRow = e.CurrentRow;
            // CurrentRow indexes the bound "InsumosAcumulados" list, which is the list returned by
            // FiltraDatos.
            InsumoAcumulado insumoAcumulado = datos.InsumosAcumulados[currentRow];
            datos.Detalles.Clear();

            List <DetalleInsumoAcumulado> detalles = insumoAcumulado.Detalles.ToList();

            datos.Detalles.AddRange(detalles);
        }
        #endregion

        #region Parámetros intercalados para imprimir insumos
        /// <summary>
        /// The projections are reloaded each time the dialog is requested. Every parameter is
        /// appended to ListInfo, so repeated requests add duplicates, and the name lookups return
        /// the first match.
        /// </summary>
        protected override void CustomOnParametersRequestBeforeShow(ParametersRequestEventArgs e) {
            base.CustomOnParametersRequestBeforeShow(e);
            oc = GetProjection<OrdenDeCompra>();
            proys = GetProjection<Proyecto>();

            foreach (var parameterInfo in e.ParametersInformation) {
                ListInfo.Add(parameterInfo);

                if (parameterInfo.Parameter.Name == "ClaveInicialOC") {
                    LookUpEdit look = GetLookUpEdit("Orden de Compra Inicial");
                    look.Properties.DataSource = oc;
                    parameterInfo.Editor = look;
                    // Defaults to the first key only when keys exist; otherwise the parameter
                    // keeps its value.
                    if (oc.Count > 0) parameterInfo.Parameter.Value = oc[0].Clave;
                }
                else if (parameterInfo.Parameter.Name == "ClaveFinalOC") {
                    LookUpEdit look = GetLookUpEdit("Orden de Compra Final");
                    look.Properties.DataSource = oc;
                    parameterInfo.Editor = look;
                    // Defaults to the last key, so the range covers everything by default.
                    if (oc.Count > 0) parameterInfo.Parameter.Value = oc[oc.Count - 1].Clave;
                }
                else if (parameterInfo.Parameter.Name == "ProyectoInicial") {
                    LookUpEdit look = GetLookUpEdit("Proyecto Inicial");
                    look.Properties.DataSource = proys;
                    parameterInfo.Editor = look;
                    if (proys.Count > 0) parameterInfo.Parameter.Value = proys[0].Clave;
                }
                else if (parameterInfo.Parameter.Name == "ProyectoFinal") {
                    LookUpEdit look = GetLookUpEdit("Proyecto Final");
                    look.Properties.DataSource = proys;
                    parameterInfo.Editor = look;
                    if (proys.Count > 0) parameterInfo.Parameter.Value = proys[proys.Count - 1].Clave;

                }
                else if (parameterInfo.Parameter.Name == "FechaInicial") {
                    parameterInfo.Parameter.Visible = true;
                    // Both dates default to the current moment. GetDatos later drops the time
                    // part.
                    parameterInfo.Parameter.Value = DateTime.Now;
                }
                else if (parameterInfo.Parameter.Name == "FechaFinal") {
                    parameterInfo.Parameter.Visible = true;
                    parameterInfo.Parameter.Value = DateTime.Now;
                }
                else if (parameterInfo.Parameter.Name == "ImprimirPorOC") {
                    ((CheckEdit)parameterInfo.Editor).CheckedChanged += checkEditImprimirPorOC_CheckedChanged;
                }
                else if (parameterInfo.Parameter.Name == "ImprimirPorFecha") {
                    ((CheckEdit)parameterInfo.Editor).CheckedChanged += checkEditImprimirPorFecha_CheckedChanged;
                }
                else if (parameterInfo.Parameter.Name == "ImprimirPorProyecto") {
                    ((CheckEdit)parameterInfo.Editor).CheckedChanged += checkEditImprimirPorProyecto_CheckedChanged;
                }
                else ProcesaParametro(parameterInfo);
            }
        }

        private void checkEditImprimirPorOC_CheckedChanged(object sender, EventArgs e) {
            VerificaImprime("ImprimirPorOC", "ClaveInicialOC", "ClaveFinalOC");
        }

        /// <summary>
        /// The flag parameter is only checked for existence. The flag lookup ignores case, but the
        /// range names are compared case-sensitively.
        /// </summary>
        private void ActivaControles(bool activa, string parameterName, string Value1Name, string Value2Name) {
            var parameterInfo = ListInfo.FirstOrDefault(p => String.Equals(p.Parameter.Name, parameterName, StringComparison.OrdinalIgnoreCase));
            if (parameterInfo != null) {
                foreach (var pInfo in ListInfo) {
                    if (pInfo.Parameter.Name == Value1Name || pInfo.Parameter.Name == Value2Name)
                        pInfo.Editor.Enabled = activa;
                }
            }
        }

        private void VerificaImprime(string parameterName, string Value1Name, string Value2Name) {
            var parameterInfo = ListInfo.FirstOrDefault(p => String.Equals(p.Parameter.Name, parameterName, StringComparison.OrdinalIgnoreCase));
            if (parameterInfo != null) {
                // A checked flag means all values, so the range editors are disabled while it is
                // checked.
                ActivaControles(!(((CheckEdit)parameterInfo.Editor).Checked), parameterName, Value1Name, Value2Name);
            }
        }

        private void checkEditImprimirPorFecha_CheckedChanged(object sender, EventArgs e) {
            VerificaImprime("ImprimirPorFecha", "FechaInicial", "FechaFinal");
        }

        private void checkEditImprimirPorProyecto_CheckedChanged(object sender, EventArgs e) {
            VerificaImprime("ImprimirPorProyecto", "ProyectoInicial", "ProyectoFinal");
        }

        /// <summary>
        /// Deliberately empty, so unmatched parameters are left as the base set them.
        /// </summary>
        public override void ProcesaParametro(ParameterInfo parameterInfo) {

        }
        #endregion

        public virtual IList<InsumoAcumulado> FiltraDatos(IList<InsumoAcumulado> insumosAcumulados) {
            return insumosAcumulados;
        }

        #region Metodos Heredados de ReporteBase

        /// <summary>
        /// Este método debe ser heredado con el propósito de proporcionar los datos para
        /// que se presente la ventana de selección de datos
        /// </summary>
        /// <returns></returns>
        public override List<ItemApplication> ObtenerDatosProyeccion() {
            // Lookup data comes from the Insumo entity.
            return GetProjection<Insumo>();
        }
        #endregion

        /// <summary>
        /// Limpia empleando los componentes de este reporte.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Inicializa componentes de este reporte
        /// </summary>
        private void InitializeComponent() {
            this.ImprimirPorOC = new Parameter();
            ClaveInicialOC = new Parameter();
            ClaveFinalOC = new Parameter();
            this.ImprimirPorFecha = new Parameter();
            FechaInicial = new Parameter();
            FechaFinal = new Parameter();
            this.ImprimirPorProyecto = new Parameter();
            ProyectoInicial = new Parameter();
            ProyectoFinal = new Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // ImprimirTodos
            // 
            this.ImprimirTodos.Description = "Imprimir todos los insumos";
            // 
            // PieDePagina
            // 
            this.PieDePagina.HeightF = 77.08334F;
            // 
            // ImprimirPorOC
            // 
            this.ImprimirPorOC.Description = "Imprimir todas las órdenes de compra";
            this.ImprimirPorOC.Name = "ImprimirPorOC";
            this.ImprimirPorOC.Type = typeof(bool);
            this.ImprimirPorOC.ValueInfo = "False";
            // 
            // ClaveInicialOC
            // 
            ClaveInicialOC.Description = "Orden de Compra Inicial";
            ClaveInicialOC.Name = "ClaveInicialOC";
            // 
            // ClaveFinalOC
            // 
            ClaveFinalOC.Description = "Orden de Compra Final";
            ClaveFinalOC.Name = "ClaveFinalOC";
            // 
            // ImprimirPorFecha
            // 
            this.ImprimirPorFecha.Description = "Imprimir cualquier fecha";
            this.ImprimirPorFecha.Name = "ImprimirPorFecha";
            this.ImprimirPorFecha.Type = typeof(bool);
            this.ImprimirPorFecha.ValueInfo = "False";
            // 
            // FechaInicial
            // 
            FechaInicial.Description = "Fecha inicial";
            FechaInicial.Name = "FechaInicial";
            FechaInicial.Type = typeof(DateTime);
            
            // 
            // FechaFinal
            // 
            FechaFinal.Description = "Fecha final";
            FechaFinal.Name = "FechaFinal";
            FechaFinal.Type = typeof(DateTime);
            // 
            // ImprimirPorProyecto
            // 
            this.ImprimirPorProyecto.Description = "Imprimir todos los Proyectos";
            this.ImprimirPorProyecto.Name = "ImprimirPorProyecto";
            this.ImprimirPorProyecto.Type = typeof(bool);
            this.ImprimirPorProyecto.ValueInfo = "False";
            // 
            // ProyectoInicial
            // 
            ProyectoInicial.Description = "Proyecto Inicial";
            ProyectoInicial.Name = "ProyectoInicial";
            // 
            // ProyectoFinal
            // 
            ProyectoFinal.Description = "Proyecto Final";
            ProyectoFinal.Name = "ProyectoFinal";
            // 
            // ReporteInsumosCompradosPorObra
            // 
            this.Bands.AddRange(new Band[] {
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
                this.ImprimirPorOC,
                ClaveInicialOC,
                ClaveFinalOC,
                this.ImprimirPorFecha,
                FechaInicial, 
                FechaFinal,
                this.ImprimirPorProyecto,
                ProyectoInicial,
                ProyectoFinal
            });
            this.Version = "18.1";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #region propiedades para acomodar elementos en el reporte
        /// <summary>
        /// Created in InitializeComponent. The OC, project and key range parameters have no Type
        /// set, so they hold strings, which matches the string casts in GetDatos.
        /// </summary>
        protected Parameter ImprimirPorOC;
        protected Parameter ClaveInicialOC;
        protected Parameter ClaveFinalOC;
        protected Parameter ImprimirPorFecha;
        protected Parameter FechaInicial;
        protected Parameter FechaFinal;
        protected Parameter ImprimirPorProyecto;
        protected Parameter ProyectoInicial;
        protected Parameter ProyectoFinal;
        #endregion
    }
}
