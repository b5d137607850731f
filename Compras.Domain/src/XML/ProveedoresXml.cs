using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Compras.Domain.XML {

	/// <summary>
	/// Clase donde se establecen las propiedades del archivo de proveedores extraidos del SG.
	/// </summary>
	[Serializable]
	[XmlRoot("ListaDeProveedores")]
	public class ProveedoresXml {

		/// <summary>
		/// Obtiene o establece la lista de los proveedores.
		/// </summary>
		[XmlArray("Proveedores")]
		[XmlArrayItem(typeof(ProveedorXml), ElementName = "Proveedor")]
		public List<ProveedorXml> Proveedores { get; set; }

	}

	/// <summary>
	/// Properties with no attributes serialize as elements named after the property, so renaming
	/// Clave or Nombre changes the file format. XmlSerializer needs this public parameterless
	/// constructor; [Serializable] does not affect it.
	/// </summary>
	[Serializable]
	public class ProveedorXml {

		/// <summary>
		/// Obtiene o establece la clave del proveedor.
		/// </summary>
		public string Clave { get; set; }

		/// <summary>
		/// Obtiene o establece el nombre del proveedor.
		/// </summary>
		public string Nombre { get; set; }

		/// <summary>
		/// Obtiene o establece la lista de los detalles del proveedor.
		/// </summary>
		[XmlArray("DetallesProveedor")]
		[XmlArrayItem(typeof(DetalleProveedorXml), ElementName = "Detalle")]
		public List<DetalleProveedorXml> Detalles { get; set; }

	}

	/// <summary>
	/// Decimal values are written and read in invariant format, with a dot as the decimal mark. A
	/// missing element leaves the value at 0.
	/// </summary>
	[Serializable]
	public class DetalleProveedorXml {

		/// <summary>
		/// Obtiene o establece la clave del insumo.
		/// </summary>
		public string ClaveDelInsumo { get; set; }

		/// <summary>
		/// Obtiene o establece una descripción del producto.
		/// </summary>
		public string Descripcion { get; set; }

		/// <summary>
		/// Obtiene o establece la unidad base del producto.
		/// </summary>
		public string UnidadBase { get; set; }

		/// <summary>
		/// Obtiene o establece la moneda del precio.
		/// </summary>
		public string Moneda { get; set; }

		/// <summary>
		/// Obtiene o establece el precio del producto.
		/// </summary>
		public decimal Precio { get; set; }

		/// <summary>
		/// Obtiene o establece el descuento del producto.
		/// </summary>
		public decimal Descuento { get; set; }

		/// <summary>
		/// Obtiene o establece el tipo de cambio del producto.
		/// </summary>
		public decimal TipoDeCambio { get; set; }

	}
}
