/*
 * Provides view models for purchasing screens that load their data through DataApplication.Query.
 * ModeloComparativo loads the quotations of one requisition, with their rows, and needs
 * Requisicion set before SetData. ModeloRequisicionCorporativa lists policy requisitions. When it
 * is given a requisition, it matches that requisition's entry lines to known resources, merges
 * them per cost centre and article, and appends the "I" lines unmerged.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Compras.Domain.Entities;

namespace Compras.Domain
{
    public class ModeloComparativo : ItemViewModelBase
    {
        Requisicion requisicion;
        private List<Cotizacion> cotizaciones;
        private List<OrdenDeCompra> ordenesDeCompra;
        public List<System.Dynamic.ExpandoObject> listaDatos;
        public Requisicion Requisicion
        {
            get { return requisicion; }
            set
            {
                requisicion = value;
            }
        }
        public List<Cotizacion> Cotizaciones
        {
            get { return cotizaciones; }
            set { cotizaciones = value; }
        }
        public List<OrdenDeCompra> OrdenesDeCompra
        {
            get { return ordenesDeCompra; }
            set { ordenesDeCompra = value; }
        }
        public override void SetData()
        {
            Cotizaciones = DataApplication.Query<Cotizacion>()
                .Where(x => x.idRequisicion == requisicion.id).Include(y => y.cotizacionRenglones)
                .OrderBy(z => z.Folio).ToList();
        }
    }
    public class ModeloRequisicionCorporativa : ItemViewModelBase    
    {
        private Requisicion requisicion;
        private List<Insumo> recursos;
        private List<Requisicion> requisiciones;
        public List<System.Dynamic.ExpandoObject> listaDatos;
        public List<DetalleRequisicion> detallesRequisicion;
        public Requisicion Requisicion
        {
            get { return requisicion; }
            // Each assignment reruns the queries and replaces detallesRequisicion; recursos is
            // read here, so Recursos must be set first whenever the requisition has entry lines,
            // or the Where call throws.
            set
            {
                requisicion = value;
                // An entry line matches the first resource whose Clave equals either the line's
                // Recurso or its claveArticulo; lines with no match are dropped.
                detallesRequisicion = DataApplication.Query<DetalleRequisicion>()
                .Where(x => x.idRequisicion == requisicion.id)
                .Where(x => string.Equals(x.Naturaleza, "E"))
                .OrderBy(y => y.CC).ThenBy(y => y.Recurso)
                .AsEnumerable()
                    .Select(detalleRequisicion =>
                    new
                    {
                        detalleRequisicion,
                        recurso = recursos.Where(recurso => recurso.Clave == detalleRequisicion.Recurso
                        || recurso.Clave == detalleRequisicion.claveArticulo)
                        .FirstOrDefault()
                    })
                    //Filtramos recursos que no estan en la lista de recursos
                    .Where(c => c.recurso != null)
                    //Asignamos la clave del recurso
                    .Select(r =>
                    {
                        // Overwriting claveArticulo with the matched Clave lets lines matched
                        // through Recurso group together with lines matched through claveArticulo.
                        r.detalleRequisicion.claveArticulo = r.recurso.Clave;
                        return r;
                    })
                    //Separamos el objeto de DetalleRequisicion
                    .Select(d => d.detalleRequisicion)
                    //Agrupamos las partidas por CC y Clave de Articulo
                    .GroupBy(s => new { s.CC, s.claveArticulo })
                    //Realizamos la sumatoria de cantidades por recurso
                    .Select(g =>
                    {
                        // Aggregate with no seed folds each group into the group's first line and
                        // mutates that entity. For example, two lines with cantidad 2 and 3 and
                        // importe 10.126 and 5 become one line with cantidad 5 and importe 15.126,
                        // ranked by 15.13. A single-line group passes through unchanged and keeps
                        // its Recurso.
                        var detalleRequisicion = g.Aggregate((z, d) =>
                        {
                            z.Recurso = null;
                            z.TipoDeRecurso = null;
                            z.PolizaRequisicion = null;
                            z.cantidad += d.cantidad;
                            z.importe += d.importe;
                            return z;
                        });
                        return new
                        {
                            detalleRequisicion,
                            totalGasto = decimal.Round(detalleRequisicion.importe, 2)
                        };
                    })
                    //Ordenamos por gasto
                    .OrderByDescending(z => z.totalGasto)
                    //Separamos el objeto de DetalleRequisicion
                    .Select(x => x.detalleRequisicion)
                    .ToList();
                // Lines of nature "I" are appended after the ranked entry lines, with no matching,
                // merging or ordering.
                detallesRequisicion.AddRange(DataApplication.Query<DetalleRequisicion>()
                .Where(x => x.idRequisicion == requisicion.id)
                .Where(x => string.Equals(x.Naturaleza, "I"))
                .ToList());
                // These fields are cleared on every line, including the "I" lines and the
                // single-line groups that the merge left untouched.
                detallesRequisicion.ForEach(h => h.PolizaRequisicion = null);
                detallesRequisicion.ForEach(d => d.TipoDeRecurso = null);
            }
        }
        public List<Insumo> Recursos
        {
            get { return recursos; }
            set { recursos = value; }
        }
        public List<Requisicion> Requisiciones
        {
            get { return requisiciones; }
            set { requisiciones = value; }
        }
        public override void SetData()
        {
            Requisiciones = DataApplication.Query<PolizaRequisicion>()
                .OrderBy(x => x.FechaInicial).ToList<Requisicion>();
        }
        /// <summary>
        /// The exact type checks mean that a subclass of PolizaRequisicion or OrdenDeCompra, like
        /// any other Requisicion, yields null; a null requisicion throws.
        /// </summary>
        public virtual string ValidaModelo()
        {
            if (requisicion.GetType() == typeof(PolizaRequisicion))
                return ((PolizaRequisicion)requisicion).Poliza();
            else if (requisicion.GetType() == typeof(OrdenDeCompra))
                return ((OrdenDeCompra)requisicion).Poliza();
            else
                return null;
        }
    }
}
