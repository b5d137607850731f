/*
 * Plain data holders pair a supply key (ClaveInsumo) with a unit and an accumulated decimal
 * quantity. AcumuladaComparativo inherits those three values and adds a ClaveCotizacion.
 * RequisicionAcumulada repeats the same three fields with its own copies and adds
 * ClaveRequisicion, but it does not derive from Acumulada. None of the setters validate: strings
 * may stay null, and the quantity starts at 0 until it is assigned.
 */
namespace Compras.Domain
{
    /// <summary>
    /// Base shape for one accumulated quantity per supply key and unit; any summing happens outside
    /// this class.
    /// </summary>
    public class Acumulada
    {

        #region Propiedades
        private string _ClaveInsumo;
        private string _Unidad;
        /// <summary>
        /// Decimal, so totals of fractional quantities such as 0.1 + 0.2 stay exact at 0.3.
        /// </summary>
        private decimal _CantidadAcumulada;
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

        public string Unidad
        {
            get
            {
                return _Unidad;
            }
            set
            {
                _Unidad = value;
            }
        }

        public decimal CantidadAcumulada
        {
            get
            {
                return _CantidadAcumulada;
            }
            set
            {
                _CantidadAcumulada = value;
            }
        }
        #endregion
    }


    /// <summary>
    /// Inherits ClaveInsumo, Unidad and CantidadAcumulada, so a consumer that takes an Acumulada
    /// also accepts one of these.
    /// </summary>
    public class AcumuladaComparativo:Acumulada
    {
        private string _ClaveCotizacion;
        public string ClaveCotizacion
        {
            get
            {
                return _ClaveCotizacion;
            }
            set
            {
                _ClaveCotizacion = value;
            }
        }
    }

    /// <summary>
    /// Has no type link to Acumulada, so it cannot be passed where an Acumulada is expected, even
    /// though three of its properties match.
    /// </summary>
    public class RequisicionAcumulada
    {
        #region Propiedades
        private string _ClaveInsumo;
        private string _ClaveRequisicion;
        private string _Unidad;
        private decimal _CantidadAcumulada;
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
        public string ClaveRequisicion
        {
            get
            {
                return _ClaveRequisicion;
            }
            set
            {
                _ClaveRequisicion = value;
            }
        }
        public string Unidad
        {
            get
            {
                return _Unidad;
            }
            set
            {
                _Unidad = value;
            }
        }

        public decimal CantidadAcumulada
        {
            get
            {
                return _CantidadAcumulada;
            }
            set
            {
                _CantidadAcumulada = value;
            }
        }
        #endregion
    }
}
