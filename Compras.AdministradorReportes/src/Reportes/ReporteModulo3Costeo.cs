/*
 * Costs the warehouse as of the Fecha parameter. PreparaReporte loads purchase-order lines up to
 * the end of that day and walks them per supply key in date order. It emits one Costo per entry
 * with the running balance and binds that list. The parameter panel keeps each ParameterInfo in
 * ListInfo, hooks the ImprimirTodos check so it enables or disables the other editors, and passes
 * the rest to the empty ProcesaParametro hook.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraReports.Parameters;
using JalreRex.Commons.Services.Reporting.Custom;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Compras.AdministradorReportes.Datos;
using Compras.Domain;
using Compras.Domain.Entities;

namespace Compras.AdministradorReportes.Reportes
{
    [ReportePublico]
    [DisplayName("Listado")]
    public partial class ReporteModulo3Costeo : ReporteModulo3Base
    {
        public ReporteModulo3Costeo()
        {
            InitializeComponent();
            // Binding to the type gives the report its field list before any data exists;
            // DataMember makes the detail band repeat over the DatosCosteo list.
            bindingSource.DataSource = typeof(DatosReporteMontoAlmacen);
            DataMember = "DatosCosteo";
        }

        /// <summary>
        /// Costea el almacén a la Fecha: por insumo, cada entrada por orden de compra hasta ese día
        /// con el saldo que deja (cantidad, costo promedio y monto, que es lo que resta en almacén).
        /// </summary>
        public override bool PreparaReporte()
        {
            base.PreparaReporte();
            var datos = new DatosReporteMontoAlmacen { DatosCosteo = new List<Costo>() };
            // Exclusive bound at the next midnight: a Fecha at 15:30 gives 00:00 of the following
            // day, so an order at 23:59 of the chosen day still counts.
            var corte = ((DateTime)Fecha.Value).Date.AddDays(1);
            using (var context = new ComprasContext(ConnectionSingleton.Connection))
            {
                // Include loads each line's order in the same query, and ToList runs it while the
                // context is still open.
                var entradas = context.DetallesOrdenDeCompra.Include("OrdenDeCompra").Where(d => d.OrdenDeCompra.Fecha < corte).ToList();
                foreach (var porInsumo in entradas.GroupBy(d => d.ClaveDelInsumo).OrderBy(g => g.Key))
                {
                    decimal cantidad = 0, monto = 0;
                    foreach (var d in porInsumo.OrderBy(d => d.OrdenDeCompra.Fecha))
                    {
                        cantidad += d.Cantidad;
                        monto += d.Cantidad * d.Precio;
                        // Running balance example: an entry of 10 at 5 gives quantity 10, amount
                        // 50, average 5; a next entry of 30 at 7 gives quantity 40, amount 260,
                        // average 6.5. The zero check keeps the average at 0 when the quantities
                        // so far sum to zero.
                        datos.DatosCosteo.Add(new Costo
                        {
                            Fecha = d.OrdenDeCompra.Fecha,
                            Tipo = TipoMovimiento.OrdenCompra,
                            ClaveInsumo = porInsumo.Key,
                            Entradas = new Movimiento(d.Cantidad, d.Precio, d.Cantidad * d.Precio),
                            Saldos = new Movimiento(cantidad, cantidad == 0 ? 0 : monto / cantidad, monto) { Restan = monto }
                        });
                    }
                }
            }

            // Replaces the type placeholder with the filled instance; true is returned whether or
            // not any rows were found.
            bindingSource.DataSource = datos;
            return true;
        }

        public override List<ItemApplication> ObtenerDatosProyeccion()
        {
            return GetProjection<Insumo>();
        }
        public virtual List<T> GetDatosReporte<T>() where T : ItemApplication, new()
        {
            return GetDatos<T>().Where(p => string.Compare(p.Clave, Fecha.Value as string) >= 0).ToList();
        }

        protected override void CustomOnParametersRequestBeforeShow(ParametersRequestEventArgs e)
        {
            base.CustomOnParametersRequestBeforeShow(e);
            ObtenerDatosProyeccion();
            foreach (ParameterInfo info in e.ParametersInformation)
            {
                ListInfo.Add(info);
                if (info.Parameter.Name == "ImprimirTodos")
                {
                    var check = (CheckEdit)info.Editor;
                    check.CheckedChanged += checkEditImprimirTodos_CheckedChanged;
                }
                else
                    ProcesaParametro(info);
            }
            // Applies the check's current state once, so the editors start enabled or disabled to
            // match it before any click.
            VerificaImprimeTodos();
        }
        public virtual void ProcesaParametro(ParameterInfo parameterInfo)
        {
            
        }
        private void Validating(object sender, CancelEventArgs e)
        {
            var combo = (LookUpEdit)sender;
            if (combo.EditValue == "")
            {
                e.Cancel = true;
            }
        }
        private void VerificaImprimeTodos()
        {
            var parameter = ListInfo.FirstOrDefault(p => string.Equals(p.Parameter.Name, "ImprimirTodos", StringComparison.OrdinalIgnoreCase));
            if (parameter != null)
            {
                ActivaControles(!((CheckEdit)parameter.Editor).Checked);
            }
        }
        private void ActivaControles(bool activa)
        {
            if (ListInfo.FirstOrDefault(p => string.Equals(p.Parameter.Name, "ImprimirTodos", StringComparison.OrdinalIgnoreCase)) != null)
            {
                foreach (ParameterInfo parameterInfo in ListInfo)
                {
                    // The page-break and ImprimirTodos editors stay enabled, so the check itself
                    // can still be toggled back.
                    if (parameterInfo.Parameter.Name != "InsertarSaltoDePagina" && parameterInfo.Parameter.Name != "ImprimirTodos")
                    {
                        parameterInfo.Editor.Enabled = activa;
                    }
                }
            }

        }
        public void checkEditImprimirTodos_CheckedChanged(object sender, EventArgs e)
        {
            VerificaImprimeTodos();
        }
    }
}
