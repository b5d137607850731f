using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Compras.Domain.XML {

	/// <summary>
	/// If the &lt;Salidas&gt; element is absent, Salidas stays null after deserialization rather
	/// than becoming an empty list.
	/// </summary>
	[Serializable]
	[XmlRoot("ListaDeSalidas")]
	public class SalidasXml {

		/// <summary>
		/// Obtiene o establece la lista de las salidas.
		/// </summary>
		[XmlArray("Salidas")]
		[XmlArrayItem(typeof(SalidaXml), ElementName = "Salida")]
		public List<SalidaXml> Salidas { get; set; }

	}

	/// <summary>
	/// FechaDeSalida is not nullable, so a missing element leaves DateTime.MinValue.
	/// </summary>
	[Serializable]
	public class SalidaXml {

		/// <summary>
		/// Obtiene o establece la clave de la salida.
		/// </summary>
		public string ClaveSalida { get; set; }

		/// <summary>
		/// Obtiene o establece las observaciones de la salida.
		/// </summary>
		public string Observaciones { get; set; }

		/// <summary>
		/// Obtiene o establece la fecha de la salida.
		/// </summary>
		public DateTime FechaDeSalida { get; set; }

		/// <summary>
		/// Obtiene o establece el detalle de la salida.
		/// </summary>
		[XmlArray("DetallesSalida")]
		[XmlArrayItem(typeof(DetalleXml), ElementName = "Detalle")]
		public List<DetalleXml> DetallesSalida { get; set; }

	}

	/// <summary>
	/// GeneradaPor is never written to or read from the file, so after loading it is null until
	/// code sets it.
	/// </summary>
	[Serializable]
	public class DetalleXml {

		/// <summary>
		/// Obtiene o establece la clave del insumo.
		/// </summary>
		public string ClaveDelInsumo { get; set; }

		/// <summary>
		/// Obtiene o establece la unidad de salida.
		/// </summary>
		public string UnidadSalida { get; set; }

		/// <summary>
		/// Obtiene o establece la cantidad de la salida.
		/// </summary>
		public decimal CantidadSalida { get; set; }

		/// <summary>
		/// Obtiene o establece el precio de la salida.
		/// </summary>
		public decimal PrecioDeSalida { get; set; }

		/// <summary>
		/// Obtiene o establece el lugar donde se generó la salida.
		/// </summary>
		[XmlIgnore]
		public string GeneradaPor { get; set; }

	}

}
