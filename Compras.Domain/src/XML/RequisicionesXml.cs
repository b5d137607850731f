using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Compras.Domain.XML {

	/// <summary>
	/// The root element is &lt;ListaDeRequisiciones&gt;, and each item inside &lt;Requisiciones&gt;
	/// is a &lt;Requisicion&gt; element.
	/// </summary>
	[Serializable]
	[XmlRoot("ListaDeRequisiciones")]
	public class RequisicionesXml {

		/// <summary>
		/// Obtiene o establece la lista de las requisiciones.
		/// </summary>
		[XmlArray("Requisiciones")]
		[XmlArrayItem(typeof(RequisicionXml), ElementName = "Requisicion")]
		public List<RequisicionXml> Requisiciones { get; set; }

	}
}
