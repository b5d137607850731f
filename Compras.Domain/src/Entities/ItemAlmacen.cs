/*
 * Holds one warehouse item line as plain get/set properties over private fields, with
 * data-annotation attributes for validators to read. The resource key and project key are
 * required, and the text fields are capped in length. Setters store values unchanged, so these
 * rules apply only when something evaluates the attributes.
 */
namespace Compras.Domain.Entities {
	using System;
	using System.ComponentModel;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;

	public class ItemAlmacen : ItemApplication {

		#region Propiedades Miembros
		private String _claveInsumo;
		private String _unidad;
		private String _tipo;
		private String _proyectoClave;
		private String _tipoMovimiento;
		private decimal _cantidad;
		private String _claveDocumento;
		private Guid _guid;
		#endregion
		#region Propiedades de Persistencia

		/// <summary>
		/// With Required on a string, both null and empty text fail validation by default.
		/// </summary>
		[Required(ErrorMessage = "Debe indicar un recurso")]
		[MaxLength(80, ErrorMessage = "La longitud de la clave del recurso es de máximo 80 caracteres")]
		public String ClaveInsumo {
			get { return _claveInsumo; }
			set { _claveInsumo = value; }
		}

		[MaxLength(80, ErrorMessage = "La longitud de la unidad es de máximo 80 caracteres")]
		public String Unidad {
			get { return _unidad; }
			set { _unidad = value; }
		}

		[MaxLength(80, ErrorMessage = "La longitud del tipo es de máximo 80 caracteres")]
		public String Tipo {
			get { return _tipo; }
			set { _tipo = value; }
		}

		[Required(ErrorMessage = "Debe indicar un proyecto")]
		[MaxLength(80, ErrorMessage = "La longitud de la obra es de máximo 80 caracteres")]
		public String ProyectoClave {
			get { return _proyectoClave; }
			set { _proyectoClave = value; }
		}

		/// <summary>
		/// Capped at 20 characters, a tighter limit than the 80 used by the other text fields.
		/// </summary>
		[MaxLength(20, ErrorMessage = "La longitud del tipo de movimiento es de máximo 80 caracteres")]
		public String TipoMovimiento {
			get { return _tipoMovimiento; }
			set { _tipoMovimiento = value; }
		}

		[MaxLength(80, ErrorMessage = "La longitud de la clave del documento es de máximo 80 caracteres")]
		public String ClaveDocumento {
			get { return _claveDocumento; }
			set { _claveDocumento = value; }
		}

		/// <summary>
		/// Browsable(false) hides this from property grids and designer-bound views. It stays
		/// settable in code and carries no validation attribute.
		/// </summary>
		[Browsable(false)]
		public Guid GuidDocumento {
			get { return _guid; }
			set { _guid = value; }
		}

		#endregion
		#region Propiedades Conceptuales

		/// <summary>
		/// Cantidad has no annotations, so zero or negative amounts pass validation, and an unset
		/// value reads as 0.
		/// </summary>
		public decimal Cantidad {
			get { return _cantidad; }
			set { _cantidad = value; }
		}

		#endregion
	}
}
