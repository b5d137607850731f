using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// Stock line for one insumo in an Almacen, identified by both RecursoId and RecursoClave.
    /// Ordenado, Solicitado and TotalRequisitado are tracked separately and never enter Existencia.
    /// </summary>
    public class DetalleAlmacen : ItemApplication
    {
        private decimal _ordenado;
        private decimal _solicitado;
        private decimal _entradas;
        private decimal _salidas;
        private Guid _recursoId;
        private string _recursoClave;
        private string _unidadDeManejo;
        private string _familia;
        private string _descripcionInsumo;
        private Almacen _almacen;
        private decimal _totalRequisitado;

        /// <summary>
        /// Identificador del insumo en el catálogo de insumos
        /// </summary>
        [Browsable(false)]
        public Guid RecursoId
        {
            get { return _recursoId; }
            set { _recursoId = value; }
        }

        /// <summary>
        /// Clave del insumo en el catálogo de insumos
        /// </summary>
        [MaxLength(80, ErrorMessage = "La longitud de la clave del recurso es de máximo 80 caracteres")]
        public string RecursoClave
        {
            get { return _recursoClave; }
            set { _recursoClave = value; }
        }

        /// <summary>
        /// Unidad de medida en la que es almacenado en almacén
        /// </summary>
        [MaxLength(80, ErrorMessage = "La longitud de la unidad de manejo es de máximo 80 caracteres")]
        public string UnidadDeManejo
        {
            get { return _unidadDeManejo; }
            set { _unidadDeManejo = value; }
        }

        /// <summary>
        /// Nombre de la forma o familia del insumo
        /// </summary>
        [MaxLength(80, ErrorMessage = "La longitud de la familia es de máximo 80 caracteres")]
        public string Familia
        {
            get { return _familia; }
            set { _familia = value; }
        }

        /// <summary>
        /// Cantidad de insumo ordenada y por entregar
        /// </summary>
        public decimal Ordenado
        {
            // These quantities are plain decimals with no sign or range check, so keeping them
            // consistent with each other depends on whoever sets them.
            get { return _ordenado; }
            set { _ordenado = value; }
        }

        /// <summary>
        /// Cantidad de insumo solicitado y por autorizar
        /// </summary>
        public decimal Solicitado
        {
            get { return _solicitado; }
            set { _solicitado = value; }
        }

        /// <summary>
        /// Cantidad entregada y por recibir
        /// </summary>
        public decimal Entradas
        {
            get { return _entradas; }
            set { _entradas = value; }
        }

        /// <summary>
        /// Cantidad entregada y recibida
        /// </summary>
        public decimal Salidas
        {
            get { return _salidas; }
            set { _salidas = value; }
        }

        /// <summary>
        /// Cantidad de insumo actual en almacén
        /// </summary>
        public decimal Existencia
        {
            // This is computed on every read, and because it has no setter Entity Framework
            // conventions do not map it to a column. For example, Entradas 50 and Salidas 20 give
            // 30. The result goes negative when Salidas exceeds Entradas.
            get { return ( Entradas - Salidas ); }
        }

        /// <summary>
        /// Descripción del insumo dentro del registro
        /// </summary>
        [NotMapped]
        public string DescripcionInsumo
        {
            // This is not persisted, so it is null after loading and has to be filled in memory.
            get { return _descripcionInsumo; }
            set { _descripcionInsumo = value; }
        }

        /// <summary>
        /// Almacén principal o de aplicación detalle
        /// </summary>
        [Browsable(false)]
        public Almacen Almacen
        {
            // Browsable(false) hides this from bound grids. Assigning it only stores the reference
            // and does not add this line to any collection of the Almacen.
            get { return _almacen; }
            set { _almacen = value; }
        }

        /// <summary>
        /// Cantidad de insumo requisitado y por recibir
        /// </summary>
        public decimal TotalRequisitado
        {
            get { return _totalRequisitado; }
            set { _totalRequisitado = value; }
        }

        /// <summary>
        /// Constructor que requiere de un almacén 
        /// </summary>
        /// <param name="almacen"></param>
        [Browsable(false)]
        public DetalleAlmacen(Almacen almacen)
        {

        }

        /// <summary>
        /// Constructor vacío
        /// </summary>
        public DetalleAlmacen()
        {

        }

        /// <summary>
        /// Genera una entrada en un detalle existente o nuevo dentro del almacén
        /// </summary>
        /// <param name="recursoClave"></param>
        /// <param name="cantidad"></param>
        public void AddEntrada(string recursoClave, decimal cantidad)
        {

        }

        /// <summary>
        /// Genera una salida en un detalle existente o nuevo dentro del almacén
        /// </summary>
        /// <param name="recursoClave"></param>
        /// <param name="cantidad"></param>
        public void AddSalida(string recursoClave, decimal cantidad)
        {
            
        }
    }
}
