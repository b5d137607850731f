/*
 * Entity for a contact person: name, post, department, phone, email, address and type, with length
 * limits and an email format check set by validation attributes. Six members carry ItemEqual;
 * Direccion and the four flat address strings do not. Those four strings are unmapped and hidden
 * from property grids.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    public class Persona : ItemApplication
    {
        public Persona() { }

        [ItemEqual]
        [MaxLength(80, ErrorMessage = "La longitud del nombre es de máximo 80 caracteres")]
        public string Nombre
        {
            get;
            set;
        }

        [ItemEqual]
        [MaxLength(80, ErrorMessage = "La longitud del puesto es de máximo 80 caracteres")]
        public string Puesto
        {
            get;
            set;
        }

        [ItemEqual]
        [MaxLength(80, ErrorMessage = "La longitud del departamento es de máximo 80 caracteres")]
        public string Departamento
        {
            get;
            set;
        }

        [ItemEqual]
        [MaxLength(20, ErrorMessage = "La longitud del teléfono es de máximo 20 caracteres")]
        public string Telefono
        {
            get;
            set;
        }
        /// <summary>
        /// Email is the only Required member, so an empty string fails; the pattern is
        /// case-insensitive through (?i) and anchored with \A and \Z, so the whole value must
        /// match: a local part of allowed symbols in dot-separated runs, then @, then one or more
        /// dot-ended labels and a final label.
        /// </summary>
        [Required(ErrorMessage = "Debe indicar un correo electrónico")]
        [RegularExpression("(?i)\\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*" +
            "@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\\Z", ErrorMessage = "Email es inválido")]
        [MaxLength(100, ErrorMessage = "La longitud del eMail es de máximo 100 caracteres")]
        [ItemEqual]
        public string Email
        {
            get;
            set;
        }

        public Direccion Direccion
        {
            get;
            set;
        }

        [ItemEqual]
        public TipoDePersona Tipo
        {
            get;
            set;
        }

        /// <summary>
        /// Browsable(false) hides these from property grids, and NotMapped keeps them out of the
        /// entity mapping, so they carry values only in memory.
        /// </summary>
        [Browsable(false), NotMapped]
        public string Pais
        {
            get;
            set;
        }

        [Browsable(false), NotMapped]
        public string CalleNumeroColonia
        {
            get;
            set;
        }
        [Browsable(false), NotMapped]
        public string Estado
        {
            get;
            set;
        }
        [Browsable(false), NotMapped]
        public string CodigoPostal
        {
            get;
            set;
        }
    }
}
