/*
 * Builds a stock summary for one project. It loads that project's MovimientosEmpresas rows through
 * a CatalogoController selection dialog, so only the rows picked there are counted. It sums
 * entries, exits and transfers per article key and item id, then merges the three sums into one
 * DatosAcumulados row per key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

using Compras.Domain;
using Compras.Domain.Entities;

namespace Controllers
{
    public class ConsolidadoController
    {
        /// <summary>
        /// Returns an empty list when nothing is selected: SelectItem then gives null,
        /// reporte.Count throws after lret is created, and the catch returns the empty list. Any
        /// later exception returns the rows merged so far.
        /// </summary>
        public List<DatosAcumulados> CreaInforme(string proyecto)
        {
            List<DatosAcumulados> lret = null;
            List<MovimientosEmpresas> reporte = null;
            try
            {
                Expression<Func<MovimientosEmpresas, bool>> predicate = x => x.proyecto == proyecto;
                CatalogoController c = new CatalogoController();
                reporte = (List<MovimientosEmpresas>)c.SelectItem<MovimientosEmpresas, ReporteBitacoraView, CatalogoController>(predicate: predicate);
                lret = new List<DatosAcumulados>();

                if (reporte.Count > 0)
                {
                    // Rows of any other movement type are not counted.
                    var reportei = reporte.Where(x => x.tipomovimientoinventario == TipoMovimientoInventario.ENTRADA).Select(x => new { tipo = 0, cantidad = x.cantidad, itemID = x.itemID, clave = x.articuloClave, nombre = x.articuloNombre, costo = x.costo }).ToList();
                    var reportec = reporte.Where(x => x.tipomovimientoinventario == TipoMovimientoInventario.SALIDA).Select(x => new { tipo = 1, cantidad = x.cantidad, itemID = x.itemID, clave = x.articuloClave, nombre = x.articuloNombre, costo = x.costo }).ToList();
                    var reporteu = reporte.Where(x => x.tipomovimientoinventario == TipoMovimientoInventario.TRANSFERENCIA).Select(x => new { tipo = 3, cantidad = x.cantidad, itemID = x.itemID, clave = x.articuloClave, nombre = x.articuloNombre, costo = x.costo }).ToList();
                    // Each group's cost is the cost of its first row, not an average.
                    var grinfi = (reportei.GroupBy(x => new { x.clave, x.itemID }).Select(group => new DatosAcumulados { Clave = group.First().clave, ItemID = group.First().itemID, Entradas = group.Sum(x => x.cantidad), Salidas = 0, Transferencias = 0, Costo = group.First().costo }));
                    var grinfc = (reportec.GroupBy(x => new { x.clave, x.itemID }).Select(group => new DatosAcumulados { Clave = group.First().clave, ItemID = group.First().itemID, Entradas = 0, Salidas = group.Sum(x => x.cantidad), Transferencias = 0, Costo = group.First().costo }));
                    var grinfU = (reporteu.GroupBy(x => new { x.clave, x.itemID }).Select(group => new DatosAcumulados { Clave = group.First().clave, ItemID = group.First().itemID, Entradas = 0, Salidas = 0, Transferencias = group.Sum(x => x.cantidad), Costo = group.First().costo }));

                    // Entries go in first; a second group with the same Clave but another itemID
                    // replaces the earlier row instead of adding to it.
                    foreach (var elemo in grinfi.OrderBy(x => x.Clave))
                    {
                        DatosAcumulados elemr = lret.FirstOrDefault(x => x.Clave == elemo.Clave);
                        if (elemr != null)
                        {
                            lret.Remove(elemr);
                        }
                        lret.Add(new DatosAcumulados { Clave = elemo.Clave, ItemID = elemo.ItemID, Entradas = elemo.Entradas, Salidas = elemo.Salidas, Transferencias = elemo.Transferencias, Costo = elemo.Costo });

                    }

                    foreach (var elemc in grinfc.OrderBy(x => x.Clave))
                    {
                        // An existing row keeps its Entradas, Transferencias and Costo and takes
                        // the exit sum and this group's ItemID. For example, article A with
                        // entries of 10 and exits of 4 becomes Entradas 10, Salidas 4,
                        // Transferencias 0.
                        DatosAcumulados elemr = lret.FirstOrDefault(x => x.Clave == elemc.Clave);
                        if (elemr != null)
                        {
                            lret.Remove(elemr);
                            lret.Add(new DatosAcumulados { Clave = elemc.Clave, ItemID = elemc.ItemID, Entradas = elemr.Entradas, Salidas = elemc.Salidas, Transferencias = elemr.Transferencias, Costo = elemr.Costo });
                        }
                        else
                        {
                            lret.Add(new DatosAcumulados { Clave = elemc.Clave, ItemID = elemc.ItemID, Entradas = elemc.Entradas, Salidas = elemc.Salidas, Transferencias = elemc.Transferencias, Costo = elemc.Costo });
                        }
                    }
                    foreach (var elemU in grinfU.OrderBy(x => x.Clave))
                    {
                        // Transfers keep the existing Entradas and Salidas but replace Costo with
                        // the transfer group's first cost; a key that has only transfers gets
                        // zeros for the other sums.
                        DatosAcumulados elemr = lret.FirstOrDefault(x => x.Clave == elemU.Clave);
                        if (elemr != null)
                        {
                            lret.Remove(elemr);
                            lret.Add(new DatosAcumulados { Clave = elemU.Clave, ItemID = elemU.ItemID, Entradas = elemr.Entradas, Salidas = elemr.Salidas, Transferencias = elemU.Transferencias, Costo = elemU.Costo });
                        }
                        else
                        {
                            lret.Add(new DatosAcumulados { Clave = elemU.Clave, ItemID = elemU.ItemID, Entradas = elemU.Entradas, Salidas = elemU.Salidas, Transferencias = elemU.Transferencias, Costo = elemU.Costo });
                        }
                    }

                }

            }
            catch (Exception e)
            {

            }
            return lret;
        }
    }
}
