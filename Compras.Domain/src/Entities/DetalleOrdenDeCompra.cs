/*
 * Represents one line of a purchase order, stored in the table "DetallesOrdenesDeCompra" and
 * linked to its parent OrdenDeCompra. It keeps stored quantities (ordered, returned, cancelled,
 * requested), price, discount percentage, currency, exchange rate, delivery date and state. From
 * these it works out net received, pending and still-to-request quantities, plus net price and
 * line total. Properties marked NotMapped, such as the description, family, requisitioned,
 * to-order and shortfall quantities, live only in memory. Any derived value read after loading
 * reflects only what a caller assigned to them.
 */
namespace Compras.Domain.Entities
{
    /// <summary>
    /// Detalle de la orden de compra
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("DetallesOrdenesDeCompra")]
    public class DetalleOrdenDeCompra : ItemApplication
    {
        #region Propiedades
        /// <summary>
        /// These fields are the backing storage. Cantidad uses cantidad and CantidadSolicitada
        /// uses cantidadSolicitada.
        /// </summary>
        private decimal porcentajeDeDescuento;
        private decimal cantidad;
        private decimal precio;
        private bool modificar;
        private OrdenDeCompra ordenDeCompra;
        private string descripcionInsumo;
        private string familiaInsumo;
        private string unidad;
        private string claveDelInsumo;
        private System.Guid recursoId;
        private decimal cantidadSolicitada;
        private decimal cantidadRequisitada;
        private decimal cantidadPorOrdenar;
        private decimal faltantePorSurtir;
        private decimal cantidadDevuelta;
        private decimal cantidadCancelada;
        private string moneda;
        /// <summary>
        /// The exchange rate is only stored next to the price. None of the computed amounts in this
        /// class multiply by it, so PrecioNeto and Total stay in the currency named by Moneda.
        /// </summary>
        private decimal tipoDeCambio;
        /// <summary>
        /// Left unset, this holds DateTime.MinValue. The parameterless constructor assigns no date.
        /// </summary>
        private System.DateTime fechaDeEntrega;
        private string estado;

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.ComponentModel.Browsable(false)]
        public bool Modificar
        {
            // Reads return true in every case, and the setter below keeps nothing. Assigning false
            // has no effect on later reads, and the modificar field is never touched by this
            // property.
            get
            {

                return true;
            }
            set
            {

            }

        }

        #region Constructors
        /// <summary>
        /// Every field keeps its default here: zero quantities and price, null strings, Guid.Empty,
        /// no parent order and DateTime.MinValue for the delivery date.
        /// </summary>
        public DetalleOrdenDeCompra() { }

        /// <summary>
        /// Only the back-reference to the parent order is set. Quantities, price and currency still
        /// have to be assigned one by one before the derived properties mean anything.
        /// </summary>
        public DetalleOrdenDeCompra(OrdenDeCompra ordenDeCompra)
        {
            this.ordenDeCompra = ordenDeCompra;
        }
        #endregion



        /// <summary>
        /// Orden de compra
        /// </summary>
        public OrdenDeCompra OrdenDeCompra
        {
            get
            {
                return ordenDeCompra;
            }
            set
            {
                ordenDeCompra = value;
            }
        }

        /// <summary>
        /// Descripcion de el insumo
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string DescripcionInsumo
        {
            get
            {
                return descripcionInsumo;
            }
            set
            {
                descripcionInsumo = value;
            }
        }

        /// <summary>
        /// Familia del insumo
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string FamiliaInsumo
        {
            get
            {
                return familiaInsumo;
            }
            set
            {
                familiaInsumo = value;
            }
        }

        /// <summary>
        /// Unidad de medida
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(80, ErrorMessage = "La longitud de la unidad es de máximo 80 caracteres")]
        public string Unidad
        {
            get
            {
                return unidad;
            }
            set
            {
                unidad = value;
            }
        }

        /// <summary>
        /// Clave del insumo
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(80, ErrorMessage = "La longitud de la clave del recurso es de máximo 80 caracteres")]
        public string ClaveDelInsumo
        {
            get
            {
                return claveDelInsumo;
            }
            set
            {
                claveDelInsumo = value;
            }
        }

        /// <summary>
        /// Id de el recurso
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public System.Guid RecursoId
        {
            get
            {
                return recursoId;
            }
            set
            {
                recursoId = value;
            }
        }

        /// <summary>
        /// Cantidad Pedida o real
        /// </summary>
        [ItemEqual]
        public decimal Cantidad
        {
            get
            {
                return cantidad;
            }
            // Cantidad is the starting point for CantidadNetaRecibida, CantidadPorSolicitar and
            // Total, so changing it shifts all three at once.
            set
            {
                cantidad = value;
            }
        }

        /// <summary>
        /// Cantidad requisitada
        /// </summary>
        [ItemEqual]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public decimal CantidadRequisitada
        {
            get
            {
                return cantidadRequisitada;
            }
            set
            {
                cantidadRequisitada = value;
            }
        }

        /// <summary>
        /// Cantidad por ordenar
        /// </summary>
        [ItemEqual]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public decimal CantidadPorOrdenar
        {
            get
            {
                return cantidadPorOrdenar;
            }
            set
            {
                cantidadPorOrdenar = value;
            }
        }

        /// <summary>
        /// Faltante por surtir
        /// </summary>
        [ItemEqual]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public decimal FaltantePorSurtir
        {
            get
            {
                return faltantePorSurtir;
            }
            set
            {
                faltantePorSurtir = value;
            }
        }


        /// <summary>
        /// Cantidad pedida , devueltas, canceladas y netas
        /// </summary>
        public decimal CantidadDevuelta
        {
            get
            {
                return cantidadDevuelta;
            }
            set
            {
                cantidadDevuelta = value;
            }
        }

        public decimal CantidadCancelada
        {
            get
            {
                return cantidadCancelada;
            }
            set
            {
                cantidadCancelada = value;
            }
        }

        public decimal CantidadNetaRecibida
        {
            get
            {
                // The result is not clamped. With Cantidad 100, CantidadDevuelta 10 and
                // CantidadCancelada 5 it gives 85, and it turns negative if returns plus
                // cancellations exceed the ordered amount.
                return Cantidad - CantidadDevuelta - CantidadCancelada;
            }

        }

        public decimal CantidadPorSurtir
        {
            get
            {
                // This builds on CantidadNetaRecibida, so returns and cancellations are already
                // taken out. With net 85 and CantidadSolicitada 80 the result is 5. If more was
                // requested than is net, it goes negative rather than stopping at zero.
                return CantidadNetaRecibida - CantidadSolicitada;
            }
        }

        public decimal CantidadPorSolicitar
        {
            get
            {
                // This equals CantidadNetaRecibida minus FaltantePorSurtir. FaltantePorSurtir is
                // NotMapped and stays 0 unless a caller sets it, so on a freshly loaded line both
                // values match. With net 85 and a shortfall of 20 the result is 65.
                return Cantidad - CantidadDevuelta - CantidadCancelada - FaltantePorSurtir;
            }
        }

        public decimal CantidadSolicitada
        {
            get
            {
                return cantidadSolicitada;
            }
            set
            {
                cantidadSolicitada = value;
            }
        }

        /// <summary>
        /// The check is exact decimal equality between net received and requested, so it is true
        /// exactly when CantidadPorSurtir is zero. A difference of 0.0001 already makes it false.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool TotalmenteSurtida { get { return CantidadNetaRecibida == CantidadSolicitada; } }

        /// <summary>
        /// Precio del insumo
        /// </summary>
        [ItemEqual]
        public decimal Precio
        {
            get
            {
                return precio;
            }
            set
            {
                precio = value;
            }
        }

        /// <summary>
        /// Porcentaje del descuento
        /// </summary>
        [ItemEqual]
        public decimal PorcentajeDeDescuento
        {
            get
            {
                return porcentajeDeDescuento;
            }
            set
            {
                porcentajeDeDescuento = value;
            }
        }

        /// <summary>
        /// Moneda
        /// </summary>  
        [ItemEqual]
        [System.ComponentModel.DataAnnotations.MaxLength(10, ErrorMessage = "La longitud de la moneda es de máximo 10 caracteres")]
        public string Moneda
        {
            get
            {
                return moneda;
            }
            set
            {
                moneda = value;
            }
        }

        /// <summary>
        /// Tipo de cambio
        /// </summary>
        [ItemEqual]
        public decimal TipoDeCambio
        {
            get
            {
                return tipoDeCambio;
            }
            set
            {
                tipoDeCambio = value;
            }
        }
        #endregion
        /// <summary>
        /// The result comes only from the three numeric arguments, never from the instance's own
        /// fields. Currency and exchange rate play no part in it. With cantidad 10, precio 50 and
        /// descuento 15 it gives 10 × 50 × 0.85 = 425.
        /// </summary>
        public decimal CalculaTotal(decimal cantidad, decimal precio, decimal porcentajeDeDescuento, string _moneda, decimal _tipoDeCambio)
        {
            return cantidad * precio * (1 - (porcentajeDeDescuento / 100));
        }

        public decimal PrecioNeto
        {
            get
            {
                // The discount is a percentage on a 0–100 scale, not a fraction. A price of 50
                // with 15 gives 50 × 0.85 = 42.5. A discount of 100 gives zero, and above 100
                // gives a negative price.
                return Precio * (1 - (PorcentajeDeDescuento / 100));

            }
        }

        public decimal Total
        {
            get
            {
                // The ordered Cantidad is multiplied by the discounted price, not the net received
                // quantity, so returns and cancellations do not lower this total. With Cantidad 10
                // and PrecioNeto 42.5 it gives 425, the same as CalculaTotal with the instance's
                // values.
                return Cantidad * PrecioNeto;
            }
        }

        /// <summary>
        /// Fecha de entrega proveniente de la recepción
        /// </summary>
        [ItemEqual]
        public System.DateTime FechaDeEntrega
        {
            get
            {
                return fechaDeEntrega;
            }
            set
            {
                // Whatever date is assigned is kept as given. No time zone or range is applied
                // here.
                fechaDeEntrega = value;
            }
        }

        /// <summary>
        /// Estado del detalle
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(15, ErrorMessage = "La longitud del estado es de máximo 20 caracteres")]
        [ItemEqual]
        public string Estado
        {
            get
            {
                return estado;
            }
            set
            {
                estado = value;
            }
        }


    }
}
