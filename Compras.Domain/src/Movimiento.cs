/*
 * Groups the quantity, cost, total and remaining amount of one movement, each nullable so that an
 * unset value differs from zero.
 */
using Compras.ServicioSerializar;
using System;

namespace Compras.Domain
{
    public class Movimiento
    {
        #region propiedades
        private Nullable<decimal> _Restan;
        private Nullable<decimal> _Cantidad;
        private Nullable<decimal> _Costo;
        private Nullable<decimal> _Total;

        public Nullable<decimal> Restan
        {
            get
            {
                return _Restan;
            }
            set
            {
                _Restan = value;
            }
        }
        public Nullable<decimal> Cantidad
        {
            get
            {
                return _Cantidad;
            }
            set
            {
                _Cantidad = value;
            }
        }
        public Nullable<decimal> Costo
        {
            get
            {
                return _Costo;
            }
            set
            {
                _Costo = value;
            }
        }
        public Nullable<decimal> Total
        {
            get
            {
                return _Total;
            }
            set
            {
                _Total = value;
            }
        }
        #endregion

        /// <summary>
        /// Leaves all four values null.
        /// </summary>
        public Movimiento() { }
        /// <summary>
        /// Stores total exactly as given, with no check that it equals cantidad times costo, and
        /// leaves Restan null.
        /// </summary>
        public Movimiento(decimal cantidad, decimal costo, decimal total)
        {
            _Cantidad = cantidad;
            _Costo = costo;
            _Total = total;
        }
    }
}
