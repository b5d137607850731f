using Compras.ServicioSerializar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// Project entity built on ItemApplication; DataAnnotations MaxLength limits apply only when
    /// the object is validated, and each ErrorMessage text is what a failed check reports.
    /// </summary>
    public class Proyecto : ItemApplication
    {
        /// <summary>
        /// Holds ValidationResult entries, the type DataAnnotations validation produces.
        /// </summary>
        private List<ValidationResult> Errors;
        
        public Int32 NumeroDeCliente { get; set; }

        [ItemEqual]
        [System.ComponentModel.DataAnnotations.MaxLength(80, ErrorMessage = "La longitud del nombre es de máximo 80 caracteres")]

        public string Nombre { get; set; }

        public Direccion Direccion { get; set; }
        public Int32 Conectar { get; set; }
        public Int32 Importar { get; set; }


        [System.ComponentModel.Browsable(false)]
        public Guid ResponsableId { get; set; }

        [ItemEqual]
        [System.ComponentModel.DataAnnotations.MaxLength(80, ErrorMessage = "La longitud de la clave del responsable es de máximo 80 caracteres")]
        public string ResponsableClave { get; set; }

        [ItemEqual]
        [System.ComponentModel.DataAnnotations.MaxLength(100, ErrorMessage = "La longitud del eMail es de máximo 100 caracteres")]
        public string ResponsableEMail { get; set; }

        [System.ComponentModel.DataAnnotations.MaxLength(80, ErrorMessage = "La longitud del nombre es de máximo 80 caracteres")]
        [ItemEqual]
        public string ResponsableNombre { get; set; }

        /// <summary>
        /// NotMapped keeps Pais, CalleNumeroColonia, Estado and CodigoPostal out of the Entity
        /// Framework mapping, so their values exist only on the in-memory object and are not stored
        /// as columns.
        /// </summary>
        [NotMapped]
        [System.ComponentModel.Browsable(false)]
        [ItemEqual]
        public string Pais { get; set; }

        [System.ComponentModel.Browsable(false)]
        [NotMapped]
        [ItemEqual]
        public string CalleNumeroColonia { get; set; }

        [System.ComponentModel.Browsable(false)]

        [ItemEqual]
        [NotMapped]
        public string Estado { get; set; }



        /// <summary>
        /// Status is the project's EstadoProyecto value and is separate from the Estado string
        /// above, which is not mapped.
        /// </summary>
        public EstadoProyecto Status { get; set; }

        /// <summary>
        /// Browsable(false) hides this and the other connection settings from property grids and
        /// designers.
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(255, ErrorMessage = "La longitud del Server es de máximo 255 caracteres")]
        [NoClonable]
        [System.ComponentModel.Browsable(false)]
        public string Path { get; set; }


        [System.ComponentModel.DataAnnotations.MaxLength(255, ErrorMessage = "La longitud de la baseDeDatos es de máximo 255 caracteres")]
        [NoClonable]
        [System.ComponentModel.Browsable(false)]
        [ItemEqual]
        public string baseDeDatos { get; set; }

        [System.ComponentModel.DataAnnotations.MaxLength(255, ErrorMessage = "La longitud del UserId es de máximo 80 caracteres")]
        [NoClonable]
        [System.ComponentModel.Browsable(false)]
        public string UserId { get; set; }

        [System.ComponentModel.Browsable(false)]
        [NoClonable]
        public bool IsDataRepositoryLocal { get; set; }

        [NoClonable]
        [System.ComponentModel.Browsable(false)]
        public bool IntegratedSecurity { get; set; }

        [System.ComponentModel.DataAnnotations.MaxLength(20, ErrorMessage = "La longitud del Password es de máximo 20 caracteres")]
        [NoClonable]
        [System.ComponentModel.Browsable(false)]
        public string Password { get; set; }


        /// <summary>
        /// Read-only and not mapped: each read calls GetDataConnection, so the result is built on
        /// access rather than stored.
        /// </summary>
        [NoClonable]
        [NotMapped]
        [System.ComponentModel.Browsable(false)]
        public String DataConnection
        {
            get
            {
                return this.GetDataConnection();
            }
        }



        [NotMapped]
        [System.ComponentModel.Browsable(false)]
        [ItemEqual]
        public string CodigoPostal { get; set; }

        /// <summary>
        /// The override has an empty body, so calling OnSetClave on a Proyecto does nothing here.
        /// </summary>
        public override void OnSetClave()
        {
        }
    } //clase
}

namespace Compras.Domain.Entities
{
    /// <summary>
    /// Collection of projects that is a List&lt;Proyecto&gt; and also implements ITypedList.
    /// </summary>
    public class Proyectos : List<Proyecto>, ITypedList
    {
        /// <summary>
        /// Explicit interface implementations are reachable only through an ITypedList reference,
        /// and both return null instead of property descriptors or a list name.
        /// </summary>
        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return null;
        }
        string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
        {
            return null;
        }
    }
}
