/*
 * Describes a single warehouse movement as a mutable record: projects involved, date, movement
 * kind, resource, unit, and optional entry and exit quantities and price. All stored values use
 * plain accessors with no validation attributes. The read-only Tipo derives its text from the
 * movement kind on each read.
 */
namespace Compras.Domain.Entities {
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;

	public class MovimientoDeAlmacen : ItemApplication {

		#region Propiedades Miembros
		private String _proyectoClave;
		private String _proyectoOrigen;
		private String _proyectoDestino;
		/// <summary>
		/// An unset date reads as DateTime.MinValue, since DateTime is a value type.
		/// </summary>
		private DateTime _fecha;
		private TipoMovimiento _tipoMovimiento;
		private String _claveInsumo;
		private String _unidad;
		/// <summary>
		/// Nullable so a missing quantity stays distinct from zero. Nothing here stops entry and
		/// exit from both being set or both being empty.
		/// </summary>
		private Nullable<decimal> _cantidadEntrada;
		private Nullable<decimal> _cantidadSalida;
		private Nullable<decimal> _precio;
		#endregion
		#region Propiedades de Persistencia

		public MovimientoDeAlmacen() {
		}

		public String ProyectoClave {
			get { return _proyectoClave; }
			set { _proyectoClave = value; }
		}

		#endregion
		#region Propiedades Conceptuales

		public String ProyectoOrigen {
			get { return _proyectoOrigen; }
			set { _proyectoOrigen = value; }
		}

		public String ProyectoDestino {
			get { return _proyectoDestino; }
			set { _proyectoDestino = value; }
		}

		public DateTime Fecha {
			get { return _fecha; }
			set { _fecha = value; }
		}

		public TipoMovimiento TipoMovimiento {
			get { return _tipoMovimiento; }
			set { _tipoMovimiento = value; }
		}
		
		public String ClaveInsumo {
			get { return _claveInsumo; }
			set { _claveInsumo = value; }
		}

		public String Unidad {
			get { return _unidad; }
			set { _unidad = value; }
		}

		public Nullable<decimal> CantidadEntrada {
			get { return _cantidadEntrada; }
			set { _cantidadEntrada = value; }
		}

		public Nullable<decimal> CantidadSalida {
			get { return _cantidadSalida; }
			set { _cantidadSalida = value; }
		}

		public Nullable<decimal> Precio {
			get { return _precio; }
			set { _precio = value; }
		}

		#endregion

		/// <summary>
		/// Has no setter or backing field and calls ToString on TipoMovimiento at every read, so it
		/// always mirrors the current movement kind.
		/// </summary>
		public String Tipo {
			get { return TipoMovimiento.ToString(); }
		}
	}
}
