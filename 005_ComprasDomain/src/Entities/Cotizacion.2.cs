namespace Compras.Domain.Entities {
	using Compras.Domain.Reports.Others;
	using Compras.Domain.Services;
	using Personal.Domain.Entities;
	using System;
	using System.ComponentModel;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using Compras.Domain.Exceptions;

	/// <summary>
	/// Supplier quotation for a requisition. The totals are built in a chain: Importe minus the
	/// global discount, plus freight, plus VAT.
	/// </summary>
	public class Cotizacion : ItemApplication {

		#region Propiedades Miembros
		private decimal totalDelSurtido;
		private String _proyectoClave;
		private Guid _requisicionId;
		private String _requisicionClave;
		private int _numero;
		private Guid _proyectoId;
		private DateTime _fecha;
		private String _puntoLab;
		private String _contactoVentas;
		private String _observaciones;
		private String _clasificacion;
		private bool _leida;
		private Guid _proveedorId;
		private String _proveedorClave;
		private decimal importeSurtido;
		private Guid _responsableDeProyectoId;
		private String _responsableDeProyecto;
		private decimal _descuentoGlobal;
		private decimal _porcentajeDeDescuentoGlobal;
		private decimal _flete;
		private decimal _porcentajeDeFlete;
		private decimal _iva;
		private decimal _porcentajeDeIva;
		private DateTime _fechaDeEntrega;
		private EstadoCotizacion _status;
		private Direccion _direccionDeEntrega;
		private BindingList<DetalleCotizacion> _detalles;
		#endregion
		#region Propiedades de Persistencia

		[MaxLength(20, ErrorMessage = "La longitud de la clave es de máximo 20 caracteres")]
		public String ProyectoClave {
			get { return _proyectoClave; }
			set {
				// Setters skip assignment when the value is unchanged, and every property below
				// follows this pattern. String comparison with == is by value.
				if(value == _proyectoClave)
					return;
				_proyectoClave = value;
			}
		}

		[Required(ErrorMessage = "Debe indicar una requisición")]
		[Browsable(false)]
		public Guid RequisicionId {
			get { return _requisicionId; }
			set {
				if(value == _requisicionId)
					return;
				_requisicionId = value;
			}
		}

		/// <summary>
		/// First column of the composite index IX_ReqClave_Numero. The index is not declared
		/// unique, so it does not by itself prevent duplicate pairs.
		/// </summary>
		[Required(ErrorMessage = "Debe indicar una requisición")]
		[MaxLength(20, ErrorMessage = "La longitud de la clave de requisición es de máximo 20 caracteres")]
		[Index("IX_ReqClave_Numero", 1)]
		public String RequisicionClave {
			get { return _requisicionClave; }
			set {
				if(value == _requisicionClave)
					return;
				_requisicionClave = value;
			}
		}

		/// <summary>
		/// Second column of IX_ReqClave_Numero, after RequisicionClave.
		/// </summary>
		[Index("IX_ReqClave_Numero", 2)]
		public int Numero {
			get { return _numero;}
			set {
				if(value == _numero)
					return;
				_numero = value;
			}
		}

		/// <summary>
		/// Display key, for example clave "R10" and Numero 3 give "R10-3". A null clave gives "-3".
		/// </summary>
		public String Requisicion_Numero {
			get { return String.Format("{0}-{1}", RequisicionClave, Numero); }
		}

		[Browsable(false)]
		[Required(ErrorMessage = "Debe indicar un proyecto")]
		public Guid ProyectoId {
			get { return _proyectoId; }
			set {
				if(value == _proyectoId)
					return;
				_proyectoId = value;
			}
		}

		public DateTime Fecha {
			get { return _fecha;}
			set {
				if(value == _fecha)
					return;
				_fecha = value;
			}
		}

		[MaxLength(20, ErrorMessage = "La longitud de la puntoLab es de máximo 20 caracteres")]
		public String PuntoLab {
			get { return _puntoLab;}
			set {
				if(value == _puntoLab)
					return;
				_puntoLab = value;
			}
		}

		[MaxLength(20, ErrorMessage = "La longitud del contacto de ventas es de máximo 20 caracteres")]
		public String ContactoVentas {
			get { return _contactoVentas;}
			set {
				if(value == _contactoVentas)
					return;
				_contactoVentas = value;
			}
		}

		/// <summary>
		/// Stored as the SQL "text" type, so unlike the other strings it has no length cap.
		/// </summary>
		[Column(TypeName = "text")]
		public String Observaciones {
			get { return _observaciones;}
			set {
				if(value == _observaciones)
					return;
				_observaciones = value;
			}
		}

		[MaxLength(20, ErrorMessage = "La longitud de la clasificación es de máximo 20 caracteres")]
		public String Clasificacion {
			get { return _clasificacion;}
			set {
				if(value == _clasificacion)
					return;
				_clasificacion = value;
			}
		}

		public bool Leida {
			get { return _leida;}
			set {
				if(value == _leida)
					return;
				_leida = value;
			}
		}

		[Required(ErrorMessage = "Debe indicar un proveedor")]
		[Browsable(false)]
		public Guid ProveedorId {
			get { return _proveedorId; }
			set {
				if(value == _proveedorId)
					return;
				_proveedorId = value;
			}
		}

		[Required(ErrorMessage = "Debe indicar un proveedor")]
		[MaxLength(20, ErrorMessage = "La longitud de la clave de proveedor es de máximo 20 caracteres")]
		public String ProveedorClave {
			get { return _proveedorClave; }
			set {
				if(value == _proveedorClave)
					return;
				_proveedorClave = value;
			}
		}

		/// <summary>
		/// Read-only. It returns totalDelSurtido, the base that the discount, freight and VAT
		/// amounts build on.
		/// </summary>
		public decimal Importe {
			get { return totalDelSurtido; }
		}

		public decimal ImporteSurtido {
			get { return importeSurtido; }
			set {
				if(value == importeSurtido)
					return;
				importeSurtido = value;
			}
		}

		/// <summary>
		/// Each percentage is stored next to its amount, and neither is computed from the other in
		/// this class.
		/// </summary>
		public decimal PorcentajeDeDescuentoGlobal {
			get { return _porcentajeDeDescuentoGlobal; }
			set {
				if(value == _porcentajeDeDescuentoGlobal)
					return;
				_porcentajeDeDescuentoGlobal = value;
			}
		}

		public decimal DescuentoGlobal {
			get { return _descuentoGlobal; }
			set {
				if(value == _descuentoGlobal)
					return;
				_descuentoGlobal = value;
			}
		}

		public decimal PorcentajeDeFlete {
			get { return _porcentajeDeFlete; }
			set {
				if(value == _porcentajeDeFlete)
					return;
				_porcentajeDeFlete = value;
			}
		}

		public decimal Flete {
			get { return _flete; }
			set {
				if(value == _flete)
					return;
				_flete = value;
			}
		}

		public decimal PorcentajeDeIva {
			get { return _porcentajeDeIva; }
			set {
				if(value == _porcentajeDeIva)
					return;
				_porcentajeDeIva = value;
			}
		}

		public decimal Iva {
			get { return _iva; }
			set {
				if(value == _iva)
					return;
				_iva = value;
			}
		}

		public DateTime FechaDeEntrega {
			get { return _fechaDeEntrega;}
			set {
				if(value == _fechaDeEntrega)
					return;
				_fechaDeEntrega = value;
			}
		}

		/// <summary>
		/// These use the stored amounts, not the percentages. Example: Importe 1000 minus
		/// DescuentoGlobal 100 gives 900, plus Flete 50 gives 950, plus Iva 152 gives 1102.
		/// </summary>
		public decimal ImpConDescuento {
			get { return Importe - _descuentoGlobal; }
		}

		public decimal ImpConFlete {
			get { return ImpConDescuento + _flete; }
		}

		public decimal ImpConIva {
			get { return ImpConFlete + _iva; }
		}

		/// <summary>
		/// Hidden from bound views. EstadoDocumento is the form meant for display.
		/// </summary>
		[Browsable(false)]
		public EstadoCotizacion Status {
			get { return _status; }
			set {
				if(value == _status)
					return;
				_status = value;
			}
		}

		/// <summary>
		/// Computed and not stored. It returns the Spanish label for a defined EstadoCotizacion
		/// member, and null for any other value cast into the enum.
		/// </summary>
		[NotMapped]
		public String EstadoDocumento {
			get {
				foreach(EstadoCotizacion estado in (EstadoCotizacion[])Enum.GetValues(typeof(EstadoCotizacion)))
					if(estado.Equals(_status))
						return EstadoCotizacionConverter.ToSpanish(_status);
				return null;								
			}
		}

		[MaxLength(20, ErrorMessage = "La longitud de la clave del responsable del proyecto es de máximo 20 caracteres")]
		public String ResponsableDeProyecto {
			get { return _responsableDeProyecto; }
			set {
				if(value == _responsableDeProyecto)
					return;
				_responsableDeProyecto = value;
			}
		}

		[Required(ErrorMessage = "Debe indicar un responsable")]
		[Browsable(false)]
		public Guid ResponsableDeProyectoId {
			get { return _responsableDeProyectoId; }
			set {
				if(value == _responsableDeProyectoId)
					return;
				_responsableDeProyectoId = value;
			}
		}

		public Direccion DireccionDeEntrega {
			get { return _direccionDeEntrega; }
			set {
				if(value == _direccionDeEntrega)
					return;
				_direccionDeEntrega = value;
			}
		}
		#endregion
		#region Propiedades Relacionales

		/// <summary>
		/// BindingList raises list-change notifications for bound controls. The setter replaces the
		/// whole collection and accepts null.
		/// </summary>
		[Browsable(false)]
		public BindingList<DetalleCotizacion> Detalles
		{
			get { return _detalles; }
			set {
				if(value == _detalles)
					return;
				_detalles = value;
			}
		}

		#endregion
	}
}
