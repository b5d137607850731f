using System.Collections.Generic;

namespace Compras.Domain {

	/// <summary>
	/// Classe onde é definido as propriedades e métodos comuns para as classes
	/// referente a cada tipo de documentos.
	/// </summary>
	public abstract class DatoDocumento {

		/// <summary>
		/// Obtiene o establece el nombre del archivo.
		/// </summary>
		public string FileName { get; set; }

		/// <summary>
		/// Obtiene o establece la empresa.
		/// </summary>
		public string Empresa { get; set; }

		/// <summary>
		/// Obtiene o establece el prefijo del documento.
		/// </summary>
		public string PrefijoDocumento { get; set; }

		/// <summary>
		/// Obtiene o establece el directorio en el cual se encuentra el archivo.
		/// </summary>
		public string Directorio { get; set; }

		/// <summary>
		/// Obtiene o establece la clave del documento.
		/// </summary>
		public string ClaveDocumento { get; set; }

		/// <summary>
		/// Obtiene o establece el separador usado en el nombre del archivo entre el prefijo del
		/// documento y su clave. Ejemplo: COT.12-1234567-456-0.
		/// </summary>
		public char Separador { get; set; }

		/// <summary>
		/// Obtiene o establece la extensión del archivo.
		/// </summary>
		public string FileExtension { get; set; }

		/// <summary>
		/// Obtiene el nombre del archivo Excel.
		/// </summary>
		public string NombreExcel => $"{ Nombre }.xlsx";

		/// <summary>
		/// Derived types declare public parameterless constructors, which the new() constraint on
		/// DocumentosClass&lt;T&gt; requires; this protected constructor lets them chain without
		/// parsing a file name.
		/// </summary>
		protected DatoDocumento() { }

		/// <summary>
		/// Incializa els instancia establecendo el nombre del archivo.
		/// </summary>
		/// <param name="file">Nombre del archivo.</param>
		protected DatoDocumento(string file) {
			// SetFileName is virtual, so an override runs here before the derived constructor
			// body, and any derived field initializers it relies on must already hold their value.
			// A null or short name throws from this constructor.
			SetFileName(file);
		}

		/// <summary>
		/// Obtiene el nombre del documento.
		/// </summary>
		public virtual string Nombre => 
			PrefijoDocumento + 
			Separador + 
			ClaveDocumento +
			Separador +
			Empresa +
			Separador +
			"0";

		/// <summary>
		/// Establece el nombre del documento.
		/// </summary>
		/// <param name="file">Nombre del archivo.</param>
		public virtual void SetFileName(string file) {
			// FileName keeps the name exactly as given, even if a later split throws and leaves
			// the other fields unset.
			FileName = file;
			// The name is split on '-', with the prefix at index 0, the key at 1 and the company
			// at 2, the same order Nombre writes them. For "OC-15-2-0.xlsx", Empresa is "2". Fewer
			// than three segments throw IndexOutOfRangeException.
			Empresa = file.Split('-')[2];
			// For "OC-15-2-0.xlsx", ClaveDocumento is "15".
			ClaveDocumento = file.Split('-')[1];
			// This takes the text between the first and second dot, so the extension is only right
			// when the name has a single dot. For "OC-15-2-0.xlsx" it is "xlsx", without the dot.
			FileExtension = file.Split('.')[1];
		}

		/// <summary>
		/// Obtiene la máscara del nombre del archivo.
		/// </summary>
		/// <returns>Máscara del nombre del archivo.</returns>
		public virtual string GetMask() => string.Empty;

	}

	/// <summary>
	/// Classe abstrata que define o formato para as classes que interagem
	/// com o documentos.
	/// </summary>
	/// <typeparam name="T">Objeto ao qual ela retorna.</typeparam>
	public abstract class DocumentosClass<T> where T : DatoDocumento, new() {

		/// <summary>
		/// Obtiene o establece el directorio.
		/// </summary>
		public string Ruta { get; set; }

		/// <summary>
		/// Obtiene o establece la lista de los archivos.
		/// </summary>
		public IEnumerable<T> Documentos;

		/// <summary>
		/// Obtiene o establece la empresa.
		/// </summary>
		public string Empresa { get; set; }

		/// <summary>
		/// Obtiene o establece la clave del documento.
		/// </summary>
		public string ClaveDocumento { get; set; }

		/// <summary>
		/// Clase de tipo DocumentosClass.
		/// </summary>
		public DocumentosClass() { }

		/// <summary>
		/// Instancia la clase con los parámetros necesarios para realizar la búsqueda
		/// de los documentos.
		/// </summary>
		/// <param name="path">Ruta de la carpeta de los documentos.</param>
		/// <param name="empresa">Clave de la empresa.</param>
		/// <param name="claveDocumento">Clave del documento buscado.</param>
		protected DocumentosClass(string path, string empresa, string claveDocumento) {
			// The values are stored as given, with no check for null or empty.
			Ruta = path;
			Empresa = empresa;
			ClaveDocumento = claveDocumento;
		}

		/// <summary>
		/// Obtiene la lista de los documentos encontrados.
		/// </summary>
		/// <param name="path">Ruta de la carpeta de los documentos.</param>
		/// <param name="empresa">Clave de la empresa.</param>
		/// <param name="claveDocumento">Clave del documento buscado.</param>
		/// <returns>Lista con los documentos buscados.</returns>
		public virtual IEnumerable<T> GetFiles(string path, string empresa, string claveDocumento) => null;

	}

	/// <summary>
	/// Clase donde se obtiene y se dan los acceso de los datos de los documentos cotizaciones.
	/// </summary>
	public class CotizacionesClass : DocumentosClass<DatoCotizacion> { }

	/// <summary>
	/// Clase donde se obtiene y se dan los acceso de los datos de los documentos de órdenes de compra.
	/// </summary>
	public class OrdenesDeCompraClass : DocumentosClass<DatoOrdenDeCompra> { }

	/// <summary>
	/// Clase donde se obtiene y se dan los acceso de los datos de los documentos de solicitudes de surtido.
	/// </summary>
	public class SolicitudesDeSurtidoClass : DocumentosClass<DatoSurtido> { }


	/// <summary>
	/// Clase que obtiene y da acceso a los datos del documento tipo Cotización.
	/// </summary>
	public class DatoCotizacion : DatoDocumento {

		/// <summary>
		/// Obtiene o establece el prefikjo de la requisición.
		/// </summary>
		public string PrefijoRequisicion { get; set; }

		/// <summary>
		/// Obtiene o establece la clave de la requisición.
		/// </summary>
		public string ClaveRequisicion { get; set; }

		/// <summary>
		/// Obtiene o establece la clave del proveedor.
		/// </summary>
		public string ClaveProveedor { get; set; }

		/// <summary>
		/// Obtiene el nombre del documento.
		/// </summary>
		public override string Nombre => 
			PrefijoDocumento + 
			Separador + 
			ClaveDocumento +
			Separador +
			Empresa + 
			Separador +
			PrefijoRequisicion + 
			Separador + 
			ClaveRequisicion + 
			Separador + 
			"0";

		/// <summary>
		/// Clase de tipo Cotización.
		/// </summary>
		public DatoCotizacion() { }

		/// <summary>
		/// Establece el nombre de la cotización con el nombre del archivo.
		/// </summary>
		/// <param name="file">Nombre del archivo de la cotización.</param>
		public override void SetFileName(string file) {
			// Cotización names need at least eight '-' segments so that the supplier key at index
			// 6 does not carry the extension. Index 3 is not read.
			FileName = file;
			Empresa = file.Split('-')[2];
			ClaveDocumento = file.Split('-')[1];
			// For "COT-10-2-X-RQ-55-300-0.xlsx", PrefijoRequisicion is "RQ", ClaveRequisicion is
			// "55" and ClaveProveedor is "300".
			PrefijoRequisicion = file.Split('-')[4];
			ClaveRequisicion = file.Split('-')[5];
			ClaveProveedor = file.Split('-')[6];
			// The extension rule is the same as in the base: only the text after the first dot is
			// taken.
			FileExtension = file.Split('.')[1];
		}

		/// <summary>
		/// Obtiene la máscara del nombre del archivo.
		/// </summary>
		/// <returns>Máscara del nombre del archivo.</returns>
		public override string GetMask() => $"{ FileName.Split('-')[0] }-{ FileName.Split('-')[1] }";

	}

	/// <summary>
	/// Clase que obtiene y da acceso a los datos del documento tipo Orden de Compra.
	/// </summary>
	public class DatoOrdenDeCompra : DatoDocumento {

		/// <summary>
		/// Obtiene o establece la clave del proveedor.
		/// </summary>
		public string ClaveProveedor { get; set; }

		/// <summary>
		/// Obtiene el nombre del documento.
		/// </summary>
		public override string Nombre => 
			PrefijoDocumento + 
			Separador + 
			ClaveDocumento +
			Separador +
			Empresa + 
			Separador +
			ClaveProveedor + 
			Separador + 
			"0";


		/// <summary>
		/// Clase de tipo Orden de Compra.
		/// </summary>
		public DatoOrdenDeCompra() { }

		/// <summary>
		/// Establece el nombre de la orden de compra con el nombre del archivo.
		/// </summary>
		/// <param name="file">Nombre del archivo de la orden de compra.</param>
		public override void SetFileName(string file) {
			// Orden de compra names need at least five '-' segments. Index 3 is not read.
			FileName = file;
			Empresa = file.Split('-')[2];
			ClaveDocumento = file.Split('-')[1];
			// For "OC-15-2-X-300-0.xlsx", ClaveProveedor is "300". If index 4 is the last segment,
			// it still includes ".xlsx".
			ClaveProveedor = file.Split('-')[4];
			FileExtension = file.Split('.')[1];
		}

		/// <summary>
		/// Obtiene la máscara del nombre del archivo.
		/// </summary>
		/// <returns>Máscara del nombre del archivo.</returns>
		public override string GetMask() => $"{ FileName.Split('-')[0] }-{ FileName.Split('-')[1] }";

	}

	/// <summary>
	/// Clase que obtiene y da acceso a los datos del documento tipo solicitud de surtido.
	/// </summary>
	public class DatoSurtido : DatoDocumento {

		/// <summary>
		/// Obtiene o establece la clave del proveedor.
		/// </summary>
		public string ClaveProveedor { get; set; }

		/// <summary>
		/// Obtiene o establece la clave de la orden de compra.
		/// </summary>
		public string ClaveOrdenDeCompra { get; set; }

		/// <summary>
		/// Obtiene el nombre del documento.
		/// </summary>
		public override string Nombre => 
			PrefijoDocumento + 
			Separador + 
			ClaveDocumento +
			Separador +
			Empresa + 
			Separador +
			ClaveOrdenDeCompra + 
			Separador + 
			"0";


		/// <summary>
		/// Clase de tipo Solicitud de Surtido.
		/// </summary>
		public DatoSurtido() { }

		/// <summary>
		/// Establece el nombre de la solicitud de surtido con el nombre del archivo.
		/// </summary>
		/// <param name="file">Nombre del archivo de la solicitud de surtido.</param>
		public override void SetFileName(string file) {
			// Surtido names need at least six '-' segments. Index 3 is not read.
			FileName = file;
			Empresa = file.Split('-')[2];
			ClaveDocumento = file.Split('-')[1];
			// For "SS-8-2-X-300-15-0.xlsx", ClaveProveedor is "300" and ClaveOrdenDeCompra is
			// "15".
			ClaveProveedor = file.Split('-')[4];
			ClaveOrdenDeCompra = file.Split('-')[5];
			FileExtension = file.Split('.')[1];
		}

		/// <summary>
		/// Obtiene la máscara del nombre del archivo.
		/// </summary>
		/// <returns>Máscara del nombre del archivo.</returns>
		public override string GetMask() => $"{ FileName.Split('-')[0] }-{ FileName.Split('-')[1] }";

	}
}
