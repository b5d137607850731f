/*
 * Computes per-resource cost summaries from the stock movements held in Costos. Execute rebuilds
 * Datos with one zeroed row for each key found among entry movements. It then fills each row by
 * weighted average, first-in-first-out or last-in-first-out costing. The two layered methods turn
 * entries and issues into TELRIVANPacker lists and take issue costs from TELRIVANLogPackerSQL. The
 * average method sums the recorded issue costs directly. Datos and Costos are public lists shared
 * by every method, so Costos must be filled before Execute is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Compras.Domain.Entities;
using TELRIVAN.Comun.Serializar;

namespace Compras.Domain
{
    public class Costeo
    {
        /// <summary>
        /// One row per resource key; Execute clears and refills this list, and the Execute* methods
        /// overwrite each row's totals and price in place.
        /// </summary>
        public List<DatoCosteo> Datos = new List<DatoCosteo>();
        /// <summary>
        /// A movement whose Naturaleza contains "E" counts as an entry, one containing "S" counts
        /// as an issue, and one containing both letters counts as both.
        /// </summary>
        public List<Costo> Costos = new List<Costo>();
        public decimal GranTotal => this.Datos?.Sum(x => x.Total) ?? 0;
        public Costeo() { }
        public Costeo(List<MovimientoDeAlmacen> MovimientosDeAlmacen)
        {
        }
        public decimal GetUltimoPrecio(string claveRecurso)
        {
            // Returns the unit value of the key's most recent movement, or 0 when it has none.
            return this.Costos.Where(x => x.claveInsumo == claveRecurso).OrderByDescending(x => x.Fecha).Select(xx => xx.valorUnitario.Valor).FirstOrDefault();
        }
        public Costo GetUltimoMovimiento(string claveRecurso)
        {
            // Returns the key's most recent movement, or null when the key has no movements.
            return this.Costos.Where(x => x.claveInsumo == claveRecurso).OrderByDescending(x => x.Fecha).FirstOrDefault();
        }
        /// <summary>
        /// Weighted average costing divides entry cost by entry quantity, while issues are totalled
        /// at their recorded costs and are not revalued. A null Naturaleza or claveInsumo on any
        /// movement throws when the filters call ToUpper or ToLower.
        /// </summary>
        public void ExecutePromedio()
        {
            Datos
            .ForEach(a =>
            {
                string insumo = a.Recurso;

                // Keys are matched whole and case-insensitively, so a key contained in another
                // key does not collect that key's movements. Entries are movements whose Naturaleza
                // contains "E".
                a.EntradasCantidad = this.Costos.Where(x =>
                x.Naturaleza.ToUpper().Contains("E")
                && x.claveInsumo.ToLower() == insumo.ToLower()).Sum(u => u.cantidad.Valor);

                a.EntradasCosto = this.Costos.Where(x =>
                    x.Naturaleza.ToUpper().Contains("E")
                    && x.claveInsumo.ToLower() == insumo.ToLower()).Sum(u => u.costoTotal.Valor);

                // For example, entries of 10 units costing 100 and 5 units costing 80 give 180 /
                // 15 = 12; a resource with no entry quantity gets 0 instead of a division by zero.
                a.Precio = a.EntradasCantidad == 0 ? 0 : Decimal.Divide(a.EntradasCosto, a.EntradasCantidad);

                List<Costo> Salidas = this.Costos.Where(x =>
                    x.Naturaleza.ToUpper().Contains("S")
                    && x.claveInsumo.ToLower() == insumo.ToLower()).ToList();

                a.SalidasCosto = Salidas.Sum(u => u.costoTotal.Valor);
                a.SalidasCantidad = Salidas.Sum(u => u.cantidad.Valor);
            });
        }
        /// <summary>
        /// Last-in-first-out costing: the issue cost and quantity come from what
        /// TELRIVANLogPackerSQL.Costo returns for the issue packers against the entry packers.
        /// </summary>
        public void ExecuteUEPS()
        {
            Datos
            .ForEach(a =>
            {
                string insumo = a.Recurso;

                a.EntradasCantidad = this.Costos.Where(x =>
                x.Naturaleza.ToUpper().Contains("E")
                && x.claveInsumo.ToLower() == insumo.ToLower()).Sum(u => u.cantidad.Valor);

                a.EntradasCosto = this.Costos.Where(x =>
                    x.Naturaleza.ToUpper().Contains("E")
                    && x.claveInsumo.ToLower() == insumo.ToLower()).Sum(u => u.costoTotal.Valor);

                // Entries are ordered newest first before being passed to the packer, so the issues
                // are costed against the last entries. Changing this order changes which entries
                // the issues are costed against.
                var XPaquete = this.Costos.Where(x =>
                    x.Naturaleza.ToUpper().Contains("E")
                    && x.claveInsumo.ToLower() == insumo.ToLower())
                    .OrderByDescending(c => c.Fecha)
                        .Select(s => new TELRIVANPacker
                        {
                            Nombre = "Movimiento - " + s.numDocumento,
                            Peso = s.cantidad.Valor,
                            Costo = s.costoTotal.Valor,
                            Precio = s.valorUnitario.Valor,
                        }).ToList();

                // Issues keep the order they have in Costos and are not sorted by date, unlike the
                // PEPS branch.
                var YPaquete = this.Costos.Where(x =>
                    x.Naturaleza.ToUpper().Contains("S")
                    && x.claveInsumo.ToLower() == insumo.ToLower());


                var ListaPaquetes = YPaquete.Select(s => new TELRIVANPacker
                {
                    Nombre = "Movimiento - " + s.numDocumento,
                    Peso = s.cantidad.Valor,
                    Costo = s.costoTotal.Valor,
                    Precio = s.valorUnitario.Valor

                }).ToList();

                var CostosPaquetes = new TELRIVANLogPackerSQL(ListaPaquetes,XPaquete)
                .Costo();

                // Issue totals are summed from the packers that Costo returns, not from the
                // movements' recorded costs.
                a.SalidasCosto = CostosPaquetes.Sum(r => r.Costo);
                a.SalidasCantidad = CostosPaquetes.Sum(r=> r.Peso);
                // Precio is the unit cost of the stock that remains: entries of 20 units costing
                // 300, with issues costed at 5 units for 100, give (300 - 100) / (20 - 5) = 13.33;
                // when nothing remains the price is 0.
                a.Precio = a.EntradasCantidad - a.SalidasCantidad == 0 ? 0 : Decimal.Divide(a.EntradasCosto - a.SalidasCosto , a.EntradasCantidad - a.SalidasCantidad);

            });
        }
        /// <summary>
        /// Works like ExecuteUEPS, except that entries and issues are both passed oldest first, so
        /// issues draw on the earliest stock.
        /// </summary>
        public void ExecutePEPS()
        {
            Datos
            .ForEach(a =>
            {
                string insumo = a.Recurso;

                a.EntradasCantidad = this.Costos.Where(x =>
                x.Naturaleza.ToUpper().Contains("E")
                && x.claveInsumo.ToLower() == insumo.ToLower()).Sum(u => u.cantidad.Valor);

                a.EntradasCosto = this.Costos.Where(x =>
                    x.Naturaleza.ToUpper().Contains("E")
                    && x.claveInsumo.ToLower() == insumo.ToLower()).Sum(u => u.costoTotal.Valor);

                var XPaquete = this.Costos.Where(x =>
                    x.Naturaleza.ToUpper().Contains("E")
                    && x.claveInsumo.ToLower() == insumo.ToLower())
                    .OrderBy(c => c.Fecha)
                        .Select(s => new TELRIVANPacker
                        {
                            Nombre = "Movimiento - " + s.numDocumento,
                            Peso = s.cantidad.Valor,
                            Costo = s.costoTotal.Valor,
                            Precio = s.valorUnitario.Valor,
                        }).ToList();

                var YPaquete = this.Costos.Where(x =>
                    x.Naturaleza.ToUpper().Contains("S")
                    && x.claveInsumo.ToLower() == insumo.ToLower())
                    .OrderBy(c => c.Fecha);

                var ListaPaquetes = YPaquete.Select(s => new TELRIVANPacker
                {
                    Nombre = "Movimiento - " + s.numDocumento,
                    Peso = s.cantidad.Valor,
                    Costo = s.costoTotal.Valor,
                    Precio = s.valorUnitario.Valor

                }).ToList();

                var CostosPaquetes = new TELRIVANLogPackerSQL(ListaPaquetes, XPaquete)
                .Costo();

                a.SalidasCosto = CostosPaquetes.Sum(r => r.Costo);
                a.SalidasCantidad = CostosPaquetes.Sum(r => r.Peso);
                a.Precio = a.EntradasCantidad - a.SalidasCantidad == 0 ? 0 : Decimal.Divide(a.EntradasCosto - a.SalidasCosto, a.EntradasCantidad - a.SalidasCantidad);

            });
        }
        /// <summary>
        /// Because each case assigns its own constant, the title equals the method value; any other
        /// value yields "Mobilario".
        /// </summary>
        public string Titulo(Parametro parametro)
        {
            string titulo = string.Empty;
            switch (parametro.MetodoCosteo)
            {
                case Parametro.Costeo.Ultimo: titulo = Parametro.Costeo.Ultimo; break;
                case Parametro.Costeo.Promedio: titulo = Parametro.Costeo.Promedio; break;
                case Parametro.Costeo.PEPS: titulo = Parametro.Costeo.PEPS; break;
                case Parametro.Costeo.UEPS: titulo = Parametro.Costeo.UEPS; break;
                default: titulo = "Mobilario"; break;
            }
            return titulo;
        }
        public void Execute(Parametro parametro)
        {
            // Datos is cleared first so rows from an earlier run do not carry over. Costos holds the
            // movements the rows are built from.
            Datos.Clear();

            // The entry and issue lists are built from this copy of Costos.
            var Movimientos = this.Costos.ToList();

            var Entradas = Movimientos.Where(x => x.Naturaleza.ToUpper().Contains("E")).ToList();

            var Salidas = Movimientos.Where(x => x.Naturaleza.ToUpper().Contains("S")).ToList();

            // Distinct and Find compare keys with exact case, so keys that differ only in case
            // make separate rows, and each of those rows then collects both keys' movements
            // through the case-insensitive filters. A key that appears only in issues gets no row.
            Entradas
                .Select(c => c.claveInsumo)
                .Distinct()
                .ToList()
                .ForEach(a =>
                {
                    // Descripcion comes from the first entry that carries the key, and every total
                    // starts at zero until the chosen method fills it.
                    this.Datos.Add(new DatoCosteo
                    {
                        Recurso = a,
                        Descripcion = Entradas.Find(a2 => string.Equals(a2.claveInsumo, a)).Descripcion,
                        EntradasCantidad = 0,
                        EntradasCosto = 0,

                        SalidasCantidad = 0,
                        SalidasCosto = 0,

                        ExistenciasCantidad = 0,
                        ExistenciasCosto = 0,

                    });
                });

            // Only PEPS and UEPS have their own branch; every other method, Ultimo included, is
            // costed by weighted average.
            switch (parametro.MetodoCosteo)
            {
                case Parametro.Costeo.PEPS: ExecutePEPS(); break;
                case Parametro.Costeo.UEPS: ExecuteUEPS(); break;
                default: ExecutePromedio(); break;
            }

        }
    }
}
