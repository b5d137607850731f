using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Compras.ServicioSerializar;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// A construction project with client number, responsible person, address, status and the
    /// details used to build its database connection.
    /// </summary>
    public class Proyecto : ItemApplication
    {
        private List<ValidationResult> Errors;

        private int _numeroDeCliente;

        public int NumeroDeCliente
        {
            get { return _numeroDeCliente; }
            set { _numeroDeCliente = value; }
        }

        [ItemEqual]
        [MaxLength(80, ErrorMessage = "La longitud del nombre es de máximo 80 caracteres")]
        public string Nombre { get; set; }
        private Direccion _direccion;
        public Direccion Direccion
        {
            get { return _direccion; }
            set { _direccion = value; }
        }
        private int _conectar;
    
        public int Conectar
        {
            get { return _conectar; }
            set { _conectar = value; }
        }

        private int _importar;


        public int Importar
        {
            get { return _importar; }
            set { _importar = value; }
        }
        private Guid _responsableId;

        /// <summary>
        /// Hidden from property grids. ResponsableClave, ResponsableEMail and ResponsableNombre are
        /// separate stored columns with their own length limits.
        /// </summary>
        [Browsable(false)]
        public Guid ResponsableId
        {
            get { return _responsableId; }
            set { _responsableId = value; }
        }

        private string _responsableClave;

        [ItemEqual]
        [MaxLength(80,
             ErrorMessage = "La longitud de la clave del responsable es de máximo 80 caracteres")]
        public string ResponsableClave
        {
            get { return _responsableClave; }
            set { _responsableClave = value; }
        }

        private string _responsableEMail;

        [ItemEqual]
        [MaxLength(100,
             ErrorMessage = "La longitud del eMail es de máximo 100 caracteres")]
        public string ResponsableEMail
        {
            get { return _responsableEMail; }
            set { _responsableEMail = value; }
        }

        private string _responsableNombre;

        [MaxLength(80,
             ErrorMessage = "La longitud del nombre es de máximo 80 caracteres")]
        [ItemEqual]
        public string ResponsableNombre
        {
            get { return _responsableNombre; }
            set { _responsableNombre = value; }
        }

        /// <summary>
        /// Read-through to Direccion. Returns null when Direccion is null. Assigned values are
        /// discarded, so change Direccion itself.
        /// </summary>
        [ItemEqual]
        [NotMapped]
        [Browsable(false)]
        public string Pais
        {
            get
            {
                return Direccion?.Pais;
            }
            set
            {
            }
        }


        /// <summary>
        /// Read-through to Direccion. Returns null without an address, and assignments have no
        /// effect.
        /// </summary>
        [ItemEqual]
        [NotMapped]
        [Browsable(false)]
        public string CalleNumeroColonia
        {
            get
            {
                return Direccion?.CalleNumeroColonia;
            }
            set
            {
            }
        }

        /// <summary>
        /// Read-through to Direccion. Null when Direccion is null, and the setter ignores its
        /// value.
        /// </summary>
        [ItemEqual]
        [NotMapped]
        [Browsable(false)]
        public string Estado
        {
            get
            {
                return Direccion?.Estado;
            }
            set
            {
            }
        }

        private EstadoProyecto _status;

        public EstadoProyecto Status
        {
            get { return _status; }
            set { _status = value; }
        }

        private string _path;

        /// <summary>
        /// Maximum 255 characters. The value is used as the Server part of DataConnection.
        /// </summary>
        [MaxLength(255,
             ErrorMessage = "La longitud del Server es de máximo 255 caracteres")]
        [NoClonable]
        [Browsable(false)]
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        private string _baseDeDatos;

        [ItemEqual]
        [MaxLength(255,
             ErrorMessage = "La longitud de la baseDeDatos es de máximo 255 caracteres")]
        [NoClonable]
        [Browsable(false)]
        public string baseDeDatos
        {
            get { return _baseDeDatos; }
            set { _baseDeDatos = value; }
        }

        private string _userId;

        [NoClonable]
        [MaxLength(255,
             ErrorMessage = "La longitud del UserId es de máximo 80 caracteres")]
        [Browsable(false)]
        public string UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }
        private bool _isDataRepositoryLocal;

        [NoClonable]
        [Browsable(false)]
        public bool IsDataRepositoryLocal
        {
            get { return _isDataRepositoryLocal; }
            set { _isDataRepositoryLocal = value; }
        }

        private bool _integratedSecurity;
        [NoClonable]
        [Browsable(false)]
        public bool IntegratedSecurity
        {
            get { return _integratedSecurity; }
            set { _integratedSecurity = value; }
        }

        private string _password;

        /// <summary>
        /// Limited to 20 characters, and the value is placed into DataConnection as given.
        /// </summary>
        [NoClonable]
        [MaxLength(20,
             ErrorMessage = "La longitud del Password es de máximo 20 caracteres")]
        [Browsable(false)]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// Not mapped, so it is rebuilt on every read. Placeholders {0} to {4} take Path,
        /// baseDeDatos, IntegratedSecurity, UserId and Password in that order. The bool is
        /// formatted as True or False.
        /// </summary>
        [NoClonable]
        [NotMapped]
        [Browsable(false)]
        public string DataConnection
        {
            get
            {
                return "Server = {0}; Database = {1}; TrustedConnection = {2}; UserID = {3}; Password = {4}".FormatWith(
                    Path,
                    baseDeDatos,
                    IntegratedSecurity,
                    UserId,
                    Password
                    );
            }
        }

        /// <summary>
        /// Read-through to Direccion. Returns null without an address, and assignments are
        /// discarded.
        /// </summary>
        [NotMapped]
        [Browsable(false)]
        [ItemEqual]
        public string CodigoPostal
        {
            get
            {
                return Direccion?.CodigoPostal;
            }
            set
            {
            }
        }


        public override void OnSetClave()
        {
        }
    }
}
