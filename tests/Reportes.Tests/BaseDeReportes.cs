/*
 * Class fixture that builds a small purchasing database once per test class and stores its
 * connection string in the static ConnectionSingleton.Connection, where the report code reads it.
 * The constructor sets the decimal parameters and adds catalogs: two warehouses, a bank, a family,
 * two Insumos, two suppliers, two projects and a unit category. It then adds documents that refer
 * to each other only by clave strings: orders, supply requests, supplies, requisitions, quotes,
 * and one invoice with a line and a payment. Everything is written with one SaveChanges. Item
 * gives each entity a new ItemId and its clave. Dispose deletes the file but leaves the static
 * connection string pointing at it.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Compras.Domain;
using Compras.Domain.Entities;

/// <summary>A small Compras database, filled once for the report tests, the program's connection pointing at it.</summary>
public class BaseDeReportes : IDisposable
{
    private readonly string archivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

    public BaseDeReportes()
    {
        // The connection is static shared state, set before any report runs, so code that opens
        // its own context reaches this file.
        ConnectionSingleton.Connection = "Data Source=" + archivo + ";BinaryGUID=True";
        using (var c = new ComprasContext(ConnectionSingleton.Connection))
        {
            // A new database already holds exactly one Parametros row, so Single finds it without
            // the fixture adding one.
            var parametro = c.Parametros.Single();
            // Prices get 3 decimals, quantities 1 and percentages 2; the format test expects
            // "$#,##0.000", "#,##0.0" and "#,##0.00%" from these.
            parametro.DecimalesPrecios = 3;
            parametro.DecimalesCantidades = 1;
            parametro.DecimalesPorcentajes = 2;
            c.Almacenes.Add(Item(new Almacen(), "A1"));
            c.Almacenes.Add(Item(new Almacen(), "A2"));
            c.Bancos.Add(Item(new Banco { Nombre = "Banco uno" }, "B1"));
            c.Familas.Add(Item(new Familia(), "F1"));
            c.Recursos.Add(Item(new Insumo { ClaveFamilia = "F1", UnidadBase = "kg" }, "I1", "Cemento"));
            c.Recursos.Add(Item(new Insumo { ClaveFamilia = "F1" }, "I2", "Varilla"));
            c.Proveedores.Add(Item(new Proveedor { Direccion = new Direccion(), Contacto = new Contacto(), Nombre = "Proveedor uno" }, "PR1"));
            c.Proveedores.Add(Item(new Proveedor { Direccion = new Direccion(), Contacto = new Contacto(), Nombre = "Proveedor dos" }, "PR2"));
            c.Proyectos.Add(Item(new Proyecto { Direccion = new Direccion(), Nombre = "Obra uno" }, "OB1"));
            c.Proyectos.Add(Item(new Proyecto { Direccion = new Direccion(), Nombre = "Obra dos" }, "OB2"));
            c.CategoriasUnidad.Add(Item(new CategoriaUnidad { Categoria = "Peso" }, "U1"));
            // The orders are dated 10 January and 10 February 2024, so a date range can select
            // either one: 1 to 10 February picks OC2, and 1 January to 9 February picks OC1.
            var oc1 = Item(new OrdenDeCompra { ProveedorClave = "PR1", ProyectoClave = "OB1", RequisicionClave = "RQ1", Fecha = new DateTime(2024, 1, 10), DireccionDeEntrega = new Direccion() }, "OC1");
            var oc2 = Item(new OrdenDeCompra { ProveedorClave = "PR2", ProyectoClave = "OB2", RequisicionClave = "RQ2", Fecha = new DateTime(2024, 2, 10), DireccionDeEntrega = new Direccion() }, "OC2");
            // OC1 orders 10 of I1 at 5 and 2 of I2 at 100; OC2 orders 4 of I1 at 6. Each line is
            // built with its order passed to the constructor.
            oc1.Detalles = new BindingList<DetalleOrdenDeCompra>
            {
                Item(new DetalleOrdenDeCompra(oc1) { ClaveDelInsumo = "I1", Cantidad = 10, Precio = 5 }, "OC1-1"),
                Item(new DetalleOrdenDeCompra(oc1) { ClaveDelInsumo = "I2", Cantidad = 2, Precio = 100 }, "OC1-2")
            };
            oc2.Detalles = new BindingList<DetalleOrdenDeCompra> { Item(new DetalleOrdenDeCompra(oc2) { ClaveDelInsumo = "I1", Cantidad = 4, Precio = 6 }, "OC2-1") };
            c.OrdenesDeCompra.Add(oc1);
            c.OrdenesDeCompra.Add(oc2);
            // Each supply request asks for 3 of I1. Only SS1 names a supplier, PR1, which the
            // supplier test looks for. Against OC1 this leaves 10 − 3 = 7 of I1 and all 2 of I2
            // still to supply.
            foreach (var s in new[] { Item(new SolicitudDeSurtido { ProyectoClave = "OB1", OrdenDeCompraClave = "OC1", ProveedorClave = "PR1" }, "SS1"), Item(new SolicitudDeSurtido { ProyectoClave = "OB2", OrdenDeCompraClave = "OC2" }, "SS2") })
            {
                s.Detalles = new BindingList<DetalleSolicitudDeSurtido> { Item(new DetalleSolicitudDeSurtido(s) { ClaveDelInsumo = "I1", CantidadSolicitada = 3 }, s.Clave + "-1") };
                c.SolicitudesDeSurtido.Add(s);
            }

            var su1 = Item(new Surtido { ProyectoClave = "OB1", ClaveRequisicion = "RQ1", ClaveSolicitudDeSurtido = "SS1" }, "SU1");
            // Only SU1 gets a line, linked through its Surtido property; SU2 is saved without
            // lines.
            su1.Detalles = new BindingList<DetalleSurtido> { Item(new DetalleSurtido { Surtido = su1, ClaveDelInsumo = "I1" }, "SU1-1") };
            c.OrdenesDeSurtido.Add(su1);
            c.OrdenesDeSurtido.Add(Item(new Surtido { ProyectoClave = "OB2", ClaveRequisicion = "RQ2", ClaveSolicitudDeSurtido = "SS2" }, "SU2"));
            var rq1 = Item(new Requisicion { ProyectoClave = "OB1" }, "RQ1");
            var rq2 = Item(new Requisicion { ProyectoClave = "OB2" }, "RQ2");
            // RQ1 has lines for I1 and I2; RQ2 has one line for I2.
            rq1.Detalles = new BindingList<DetalleRequisicion> { Item(new DetalleRequisicion(rq1) { ClaveDelInsumo = "I1" }, "RQ1-1"), Item(new DetalleRequisicion(rq1) { ClaveDelInsumo = "I2" }, "RQ1-2") };
            rq2.Detalles = new BindingList<DetalleRequisicion> { Item(new DetalleRequisicion(rq2) { ClaveDelInsumo = "I2" }, "RQ2-1") };
            c.Requisiciones.Add(rq1);
            c.Requisiciones.Add(rq2);
            var cot1 = Item(new Cotizacion { RequisicionClave = "RQ1", ProyectoClave = "OB1", ProveedorClave = "PR1", DireccionDeEntrega = new Direccion() }, "COT1");
            var cot2 = Item(new Cotizacion { RequisicionClave = "RQ2", ProyectoClave = "OB2", ProveedorClave = "PR2", DireccionDeEntrega = new Direccion() }, "COT2");
            // Each quote has one line of quantity 1: I1 at 5 for COT1, I2 at 9 for COT2.
            cot1.Detalles = new BindingList<DetalleCotizacion> { Item(new DetalleCotizacion(cot1) { ClaveDelInsumo = "I1", Cantidad = 1, Precio = 5 }, "COT1-1") };
            cot2.Detalles = new BindingList<DetalleCotizacion> { Item(new DetalleCotizacion(cot2) { ClaveDelInsumo = "I2", Cantidad = 1, Precio = 9 }, "COT2-1") };
            c.Cotizaciones.Add(cot1);
            c.Cotizaciones.Add(cot2);
            var fa1 = Item(new Factura { ProveedorClave = "PR1", Fecha = new DateTime(2024, 3, 1) }, "FA1");
            // The invoice line bills 70 against OC1, and 50 is paid from B1, both dated 1 March
            // 2024, the only day that finds OC1 among invoiced orders.
            fa1.Detalles = new BindingList<DetalleFactura> { Item(new DetalleFactura(fa1) { ClaveOrdenDeCompra = "OC1", Importe = 70, Fecha = fa1.Fecha }, "FA1-1") };
            fa1.Pagos = new BindingList<Pago> { Item(new Pago(fa1) { ClaveBanco = "B1", Importe = 50, Fecha = fa1.Fecha }, "PG1") };
            c.Facturas.Add(fa1);
            // Detail and payment collections are saved with their parents in this single call.
            c.SaveChanges();
        }
    }

    /// <summary>
    /// Returns the same object it receives, so it can wrap constructors inside initializers;
    /// descripcion stays null unless given.
    /// </summary>
    private static T Item<T>(T item, string clave, string descripcion = null) where T : ItemApplication
    {
        item.ItemId = Guid.NewGuid();
        item.Clave = clave;
        item.Descripcion = descripcion;
        return item;
    }

    public void Dispose()
    {
        // Only the file is deleted; the static connection string is not reset.
        File.Delete(archivo);
    }
}
