using System;

namespace Compras.ServicioSerializar
{
    /// <summary>
    /// Rounding rule of ItemApplication.Redondea.
    /// </summary>
    public enum TipoRedondeo { ND, CeroDecimales, UnDecimal, DosDecimales, Material }

    /// <summary>
    /// Marks the property that ItemApplication.GetName returns.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class EsNombreAttribute : Attribute { }
}

namespace Compras.Domain.Entities
{
    public static class Extensiones
    {
        public static string GetDataConnection(this Proyecto proyecto)
        {
            return string.Format("Server = {0}; Database = {1}; TrustedConnection = {2}; UserID = {3}; Password = {4}",
                proyecto.Path, proyecto.baseDeDatos, proyecto.IntegratedSecurity, proyecto.UserId, proyecto.Password);
        }

        /// <summary>
        /// Proveedor, importe, descuento, flete, IVA y total de la orden, separados por '|'.
        /// </summary>
        public static string ToSerializeDatosTotales(this OrdenDeCompra orden, string nombreProveedor)
        {
            return string.Join("|", nombreProveedor, orden.Importe, orden.DescuentoGlobal, orden.Flete, orden.Iva, orden.ImpConIva);
        }
    }
}
