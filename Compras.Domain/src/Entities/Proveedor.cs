/*
 * Defines a supplier entity and two plain shapes that carry supplier and supplier-detail data.
 * Every property setter on the entity goes through the inherited SetPropertyValue, except the flat
 * address and contact properties at the end. Those write straight into the nested Direccion and
 * Contacto objects. GetListFamilias reads the family collection and, when it is null, also creates
 * it, so calling it has a side effect. The two ToXML classes hold only public get/set properties
 * with an implicit parameterless constructor, the shape System.Xml.Serialization's XmlSerializer
 * expects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Compras.ServicioSerializar;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Compras.Domain.Entities
{
    public class Proveedor : ItemApplication
    {
        /// <summary>
        /// Created eagerly, together with contacto, so that the flat properties such as Pais and
        /// ContactoNombre can be read and written on a freshly constructed supplier.
        /// </summary>
        Direccion direccion = new Direccion();
        string nombre;
        string telefono1;
        string telefono2;
        string telefono3;
        string rFC;
        /// <summary>
        /// A new supplier starts active.
        /// </summary>
        bool activo = true;
        string familia;
        string zona;
        string url;
        Contacto contacto = new Contacto();
        /// <summary>
        /// Unlike direccion and contacto, both collections start null until something assigns them.
        /// </summary>
        BindingList<DetalleProveedor> details;
        BindingList<DetalleFamilia> detailsfamily;

        [ItemEqual]
        public Direccion Direccion { get => direccion; set => SetPropertyValue(ref direccion, value);  }

        /// <summary>
        /// MaxLength limits the stored string length, and the message is the text reported when
        /// validation fails.
        /// </summary>
        [MaxLength(100, ErrorMessage = "La longitud de la clave es de máximo 20 caracteres"), ItemEqual]
        public string Nombre { get => nombre; set => SetPropertyValue(ref nombre, value); }

        [MaxLength(20, ErrorMessage = "La longitud del teléfono 1 es de máximo 20 caracteres"), ItemEqual]
        public string Telefono1 { get => telefono1; set => SetPropertyValue(ref telefono1, value); }

        [MaxLength(20, ErrorMessage = "La longitud del teléfono 2 es de máximo 20 caracteres"), ItemEqual]
        public string Telefono2 { get => telefono2; set => SetPropertyValue(ref telefono2, value); }

        [MaxLength(20, ErrorMessage = "La longitud del teléfono 3 es de máximo 20 caracteres"), ItemEqual]
        public string Telefono3 { get => telefono3; set => SetPropertyValue(ref telefono3, value); }

        [MaxLength(25, ErrorMessage = "La longitud del RFC es de máximo 25 caracteres"), ItemEqual]
        public string RFC { get => rFC; set => SetPropertyValue(ref rFC, value); }

        /// <summary>
        /// The only scalar property without the ItemEqual attribute.
        /// </summary>
        public bool Activo { get => activo; set => SetPropertyValue(ref activo, value);  }
        [MaxLength(80, ErrorMessage = "La longitud de la familia es de máximo 80 caracteres"), ItemEqual]
        public string Familia { get => familia; set => SetPropertyValue(ref familia, value);  }
        [MaxLength(5, ErrorMessage = "La longitud de la zona es de máximo 5 caracteres"), ItemEqual]
        public string Zona { get => zona; set => SetPropertyValue(ref zona, value); }
        [MaxLength(35, ErrorMessage = "La longitud de la URL es de máximo 35 caracteres"), ItemEqual]
        public string URL { get => url; set => SetPropertyValue(ref url, value); }

        //contacto
        public Contacto Contacto { get => contacto; set => SetPropertyValue(ref contacto, value); }

        /// <seealso cref="Compras.Domain.Entities.DetalleProveedor" />
        [Browsable(false)]
        public BindingList<DetalleProveedor> Detalles { get => details; set => SetPropertyValue(ref details, value);  }
        [NoClonableAttribute]
        [Browsable(false)]
        public BindingList<DetalleFamilia> Familias { get => detailsfamily; set => SetPropertyValue(ref detailsfamily, value);}

        /// <summary>
        /// The field initializers above do all the setup.
        /// </summary>
        public Proveedor()
        {
        }

        /// <summary>
        /// Projects each DetalleFamilia to its Familia string, in collection order; for two details
        /// with families "A" and "B" the result is ["A", "B"].
        /// </summary>
        public List<string> GetListFamilias()
        {
            List<string> listaFamillias;

            // When Familias is null, the method returns an empty list and also assigns an empty
            // BindingList through the setter, so later callers find an initialized collection.
            if (Familias != null)
            {
                listaFamillias = Familias.Select(x => x.Familia).ToList();
            }
            else
            {
                listaFamillias = new List<string>();
                Familias = new BindingList<DetalleFamilia>();
            }

            return listaFamillias;
        }

        /// <summary>
        /// NotMapped keeps these pass-through properties out of the database mapping, and
        /// Browsable(false) hides them from designer property grids. Each one reads and writes a
        /// field of whatever object the direccion field holds at that moment.
        /// </summary>
        [Browsable(false)]
        [NotMapped]
        public string Pais { get => direccion.pais; set => direccion.pais = value;}

        [Browsable(false)]
        [NotMapped]
        public string CalleNumeroColonia { get => direccion.calleNumeroColonia; set => direccion.calleNumeroColonia = value; }

        [Browsable(false)]
        [NotMapped]
        public string Estado { get => direccion.estado; set => direccion.estado = value; }

        [Browsable(false)]
        [NotMapped]
        public string CodigoPostal { get => direccion.codigoPostal; set => direccion.codigoPostal = value; }

        /// <summary>
        /// Writes land on the current Contacto instance, not through SetPropertyValue, so replacing
        /// Contacto later makes these properties reflect the new object.
        /// </summary>
        [Browsable(false)]
        [NotMapped]
        public string ContactoNombre { get => contacto.nombre; set => contacto.nombre = value; }

        [Browsable(false)]
        [NotMapped]
        public string ContactoTelefono { get => contacto.telefono; set => contacto.telefono = value; }

        [Browsable(false)]
        [NotMapped]
        public string ContactoEmail { get => contacto.email; set => contacto.email = value; }
    }

    /// <summary>
    /// A flattened supplier with only key, name and a plain List of details, instead of BindingList
    /// collections.
    /// </summary>
    public class ProveedorToXML
    {
        List<DetalleProveedorToXML> details;
        string clave;
        string nombre;

        public List<DetalleProveedorToXML> Detalles { get => details; set => details = value; }
        public string Clave { get => clave; set => clave = value; }
        public string Nombre { get => nombre; set => nombre = value; }
    }

    /// <summary>
    /// One priced line for a supplier, with date, price, discount, currency and exchange rate as
    /// independent values. Nothing here computes or checks them against each other.
    /// </summary>
    public class DetalleProveedorToXML
    {
        string unidad;
        string clave;
        string descripcionInsumo;
        string familiaInsumo;
        DateTime fecha;
        decimal precio;
        decimal descuento;
        string moneda;
        decimal tipoDeCambio;

        public string Unidad { get => unidad; set => unidad = value; }
        public string Clave { get => clave; set => clave = value; }
        public string DescripcionInsumo { get => descripcionInsumo; set => descripcionInsumo = value; }
        public string FamiliaInsumo { get => familiaInsumo; set => familiaInsumo = value; }
        public DateTime Fecha { get => fecha; set => fecha = value; }
        public decimal Precio { get => precio; set => precio = value; }
        public decimal Descuento { get => descuento; set => descuento = value; }
        public string Moneda { get => moneda; set => moneda = value; }
        public decimal TipoDeCambio { get => tipoDeCambio; set => tipoDeCambio = value; }
    }
}
