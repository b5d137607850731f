/*
 * Holds one costing input for a supply key: a date, a movement type, a quantity and a unit cost,
 * none of them nullable. Total is computed on each read rather than stored, so it always follows
 * the current Cantidad and Costo.
 */
using System;
using Compras.Domain.Entities;

namespace Compras.Domain
{
    public class DatoCosteo
    {
        #region propiedades
        private DateTime _Fecha;
        private TipoMovimiento _Tipo;
        private string _ClaveInsumo;
        private decimal _Cantidad;
        private decimal _Costo;

        public DateTime Fecha
        {
            get
            {
                return _Fecha;
            }
            set
            {
                _Fecha = value;
            }
        }
        public TipoMovimiento Tipo
        {
            get
            {
                return _Tipo;
            }
            set
            {
                _Tipo = value;
            }
        }
        public string ClaveInsumo
        {
            get
            {
                return _ClaveInsumo;
            }
            set
            {
                _ClaveInsumo = value;
            }
        }
        public decimal Cantidad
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
        public decimal Costo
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
        /// <summary>
        /// For example, Cantidad 3 and Costo 12.50 give 37.50. Decimal multiplication throws
        /// OverflowException if the product exceeds the decimal range.
        /// </summary>
        public decimal Total 
        {
            get
            {
                return _Cantidad * _Costo;
            }
        }
        #endregion
    }
}
