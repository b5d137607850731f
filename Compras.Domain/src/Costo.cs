/*
 * Holds one costing row for a supply key: an optional date and movement type, plus three
 * Movimiento groups for entries, exits and balances. Every field starts as null, and setters store
 * what they are given without checks.
 */
using System;
using Compras.Domain.Entities;

namespace Compras.Domain
{
    public class Costo
    {
        #region propiedades
        /// <summary>
        /// Nullable, so a row can carry no date or type, unlike DatoCosteo, whose values are
        /// required.
        /// </summary>
        private DateTime? _Fecha;
        private TipoMovimiento? _Tipo;
        private string _ClaveInsumo;
        /// <summary>
        /// Entradas, Salidas and Saldos are separate references that start null; each must be
        /// assigned before its members are read.
        /// </summary>
        private Movimiento _Entradas;
        private Movimiento _Salidas;
        private Movimiento _Saldos;

        public DateTime? Fecha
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
        public TipoMovimiento? Tipo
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
        public Movimiento Entradas
        {
            get
            {
                return _Entradas;
            }
            set
            {
                _Entradas = value;
            }
        }
        public Movimiento Salidas
        {
            get
            {
                return _Salidas;
            }
            set
            {
                _Salidas = value;
            }
        }
        public Movimiento Saldos
        {
            get
            {
                return _Saldos;
            }
            set
            {
                _Saldos = value;
            }
        }
        #endregion

    }
}
