/*
 * Drives the add/edit screen for invoices (Factura) and keeps each invoice line's shortfalls and
 * returns within that line's quantity. AddItemDetalle reads a line key and a list of partidas from
 * an ItemApplication and checks each partida against the line's Cantidad. It records each one as a
 * Faltante, a normal Devolucion or a defective Devolucion on the line. ActualizaTotal recomputes
 * the invoice balance, and RemoveItemDetalle drops lines by Clave, all on the Factura held in
 * AddEditModel.
 */
using Compras.Domain.Entities;
using Compras.Domain.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Controllers.AddEdit
{
    public class AddEditFacturaController : AddEditController
    {
        #region constructor
        public AddEditFacturaController() : base(
            title: Ajustes.factura_proyecto,
            model: new Factura(),
            uri: Ajustes.AjustesNames.factura,
            parentMenu: Ajustes.kanban,
            addEditModel: new Factura(),
            pages: PaginasFactura()
            )
        {
            // Pages[2] and Pages[3] need PaginasFactura to supply at least four pages. The base
            // constructor has filled Pages before this body runs.
            Pages[2].Page.Caption = $"Productos (Máx. = {MaxProductos})";
            Pages[3].Page.Caption = $"Pagos (Máx. = {MaxPagos})";

            PageConstructionIsComplete();
            
        }
        #endregion

        #region métodos obligatorios
        public override ItemApplication ExisteClave(string clave, string incluir = "")
        {
            return null;
        }

        public override void SaveItem(ItemApplication itemApplication)
        {
        }

        public override void UpdateItem(ItemApplication itemApplication)
        {
        }

        #endregion

        public void ActualizaTotal(Factura factura)
        {
            // The gross amount is the sum of Cantidad × PrecioUnitario over the lines, minus
            // payments, returns and adjustments, each aggregated with Total(). Example: lines of 2
            // × 50 and 1 × 30 give 130; with payments of 100, returns of 10 and adjustments of 0,
            // Total becomes 20.
            factura.Total =
                (factura.DetallesDeFactura.Select(x => x.Cantidad * x.PrecioUnitario).Total()) -
                (factura.Pagos.Total() + factura.Devoluciones.Total() + factura.Ajustes.Total());
        }
        /// <summary>
        /// Returns null when every partida was recorded. Otherwise it returns "Cantidad excedida:
        /// n" at the first partida that would push the line past its Cantidad, and partidas
        /// processed before that one stay recorded.
        /// </summary>
        public override string AddItemDetalle(ItemApplication itemApplication)
        {
            var facturaModelo = (Factura)AddEditModel;
            // An empty Guid selects the add path, which finds the line by Clave or starts a new
            // one. Any other Guid selects the edit path, which looks the line up by Uuid.
            var detalleUuid = itemApplication.ToGuid();
            var detalleModelo = facturaModelo
                .DetallesDeFactura
                .FirstOrDefault(e => e.Clave == itemApplication.Clave) ??
                 new DetalleFactura();

            var partidas = itemApplication.Partidas;
            decimal pendienteDeSurtir = 0;

            if (detalleUuid == Guid.Empty)
            {
                // The three lists are created together, and only when Faltantes is null. This
                // gives a line fresh from new DetalleFactura all three lists before the sums below
                // read them.
                if (detalleModelo.Faltantes == null)
                {
                    detalleModelo.Faltantes = new 
                        List<Faltante>();
                    detalleModelo.Devoluciones = new 
                        List<Devolucion>();
                    detalleModelo.DevolucionsDefectuosos = new 
                        List<Devolucion>();
                }

                foreach (var partida in partidas)
                {
                    // The check adds this partida to everything already recorded on the line.
                    // Example: Cantidad 10, faltantes of 3, returns of 2, defective returns of 0
                    // and a partida of 6 give 11, which exceeds 10 and ends the method with
                    // "Cantidad excedida: 11".
                    pendienteDeSurtir =
                        detalleModelo.Faltantes.Sum(x => x.Cantidad) +
                        detalleModelo.Devoluciones.Sum(x => x.Cantidad) +
                        detalleModelo.DevolucionsDefectuosos.Sum(x => x.Cantidad) +
                        partida.Cantidad;

                    if (pendienteDeSurtir > detalleModelo.Cantidad)
                    {
                        return $"Cantidad excedida: {pendienteDeSurtir}";
                    }

                    // Each partida goes into the list that matches its DevolucionTipo, stamped
                    // with a new Uuid, the active user and a reference back to the line. The two
                    // Devolucion kinds also get the local creation time and the partida's
                    // Devolucion value.
                    if (partida.DevolucionTipo == DevolucionTipo.Faltante)
                    {
                        detalleModelo.Faltantes.Add(new Faltante
                        {
                            Cantidad = partida.Cantidad,
                            Uuid = Guid.NewGuid(),
                            UsuarioId = UsuarioActivo.UsuarioId,
                            DetalleFactura = detalleModelo
                        });
                    }
                    if (partida.DevolucionTipo == DevolucionTipo.Normal)
                    {
                        detalleModelo.Devoluciones.Add(new Devolucion
                        {
                            Cantidad = partida.Cantidad,
                            Devolucion1 = partida.Devolucion,
                            Uuid = Guid.NewGuid(),
                            FechaDeCreacion = DateTime.Now,
                            UsuarioId = UsuarioActivo.UsuarioId,
                            DetalleFactura = detalleModelo
                        });
                    }

                    if (partida.DevolucionTipo == DevolucionTipo.Defectuoso)
                    {
                        detalleModelo.DevolucionsDefectuosos.Add(new Devolucion
                        {
                            Cantidad = partida.Cantidad,
                            Devolucion1 = partida.Devolucion,
                            Uuid = Guid.NewGuid(),
                            FechaDeCreacion = DateTime.Now,
                            UsuarioId = UsuarioActivo.UsuarioId,
                            DetalleFactura = detalleModelo
                        });
                    }
                }

                // The line is attached to the invoice only when some page is in editing or adding
                // mode.
                if (Pages.Any(p => p.UsingOnEditing) || Pages.Any(p => p.OnAdd))
                {
                    facturaModelo.DetallesDeFactura.Add(detalleModelo);
                }
            }
            else
            {
                // The edit path expects a line with this Uuid to be in the invoice already, with
                // its three lists created. It repeats the same limit check and recording as the
                // add path.
                var registro = facturaModelo.DetallesDeFactura.FirstOrDefault(e => e.Uuid == detalleUuid);

                foreach (var partida in partidas)
                {
                    pendienteDeSurtir =
                        registro.Faltantes.Sum(x => x.Cantidad) +
                        registro.Devoluciones.Sum(x => x.Cantidad) +
                        registro.DevolucionsDefectuosos.Sum(x => x.Cantidad) +
                        partida.Cantidad;

                    if (pendienteDeSurtir > registro.Cantidad)
                    {
                        return $"Cantidad excedida: {pendienteDeSurtir}";
                    }

                    if (partida.DevolucionTipo == DevolucionTipo.Faltante)
                    {
                        registro.Faltantes.Add(new Faltante
                        {
                            Cantidad = partida.Cantidad,
                            Uuid = Guid.NewGuid(),
                            UsuarioId = UsuarioActivo.UsuarioId,
                            DetalleFactura = registro
                        });
                    }
                    if (partida.DevolucionTipo == DevolucionTipo.Normal)
                    {
                        registro.Devoluciones.Add(new Devolucion
                        {
                            Cantidad = partida.Cantidad,
                            Devolucion1 = partida.Devolucion,
                            Uuid = Guid.NewGuid(),
                            FechaDeCreacion = DateTime.Now,
                            UsuarioId = UsuarioActivo.UsuarioId,
                            DetalleFactura = registro
                        });
                    }
                    if (partida.DevolucionTipo == DevolucionTipo.Defectuoso)
                    {
                        registro.DevolucionsDefectuosos.Add(new Devolucion
                        {
                            Cantidad = partida.Cantidad,
                            Devolucion1 = partida.Devolucion,
                            Uuid = Guid.NewGuid(),
                            FechaDeCreacion = DateTime.Now,
                            UsuarioId = UsuarioActivo.UsuarioId,
                            DetalleFactura = registro
                        });
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Removes the first line whose Clave matches. A clave with no match changes nothing.
        /// </summary>
        public override void RemoveItemDetalle(string clave)
        {
            var factura = (Factura)AddEditModel;

            var detalle = factura
                .DetallesDeFactura
                .FirstOrDefault(e => e.Clave == clave);

            if (detalle != null)
            {
                factura.DetallesDeFactura.Remove(detalle);
            }
        }
    }
}
