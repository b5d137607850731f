using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// A unit category whose Detalles give each unit a ValorDeUso. A conversion between two units
    /// divides their values.
    /// </summary>
    public class CategoriaUnidad : ItemApplication
    {
        private string _categoria;
        private string _unidadBase;
        private string _unidadVista;
        private decimal _valorDeUso;
        private bool _estandar;
        /// <summary>
        /// BindingList raises change notifications, so bound grids refresh when details are added
        /// or removed.
        /// </summary>
        private BindingList<DetalleCategoriaUnidad> _detalles;

        /// <summary>
        /// Detalles stays null here. Until a list is assigned, GetUnidades and BuildEquivalencias
        /// return null and GetCategoriaUnidad throws NullReferenceException.
        /// </summary>
        public CategoriaUnidad()
        {

        }

        /// <summary>
        /// Nombre de la categoría e identificador de cada uno de los registros
        /// </summary>
        [MaxLength(80, ErrorMessage = "La longitud de la categoría es de máximo 80 caracteres")]
        public string Categoria
        {
            get { return _categoria; }
            set { _categoria = value; }
        }

        /// <summary>
        /// Unidad base de todos los detalles de la categoría
        /// </summary>
        [MaxLength(25, ErrorMessage = "La longitud de la unidad base es de máximo 25 caracteres")]
        public string UnidadBase
        {
            get { return _unidadBase; }
            set { _unidadBase = value; }
        }

        /// <summary>
        /// Unidad visualizable de la categoría
        /// </summary>
        [MaxLength(25, ErrorMessage = "La longitud de la unidad vista es de máximo 25 caracteres")]
        public string UnidadVista
        {
            get { return _unidadVista; }
            set { _unidadVista = value; }
        }

        /// <summary>
        /// Unidad de medida vista en la que se mostrará por defecto en la captura
        /// </summary>
        [NotMapped]
        public decimal ValorDeUso
        {
            get { return _valorDeUso; }
            set { _valorDeUso = value; }
        }

        /// <summary>
        /// Bandera que determina si el registro es un estándar
        /// </summary>
        public bool Estandar
        {
            get { return _estandar; }
            set { _estandar = value; }
        }

        public decimal Factor { get; set; }

        /// <summary>
        /// Detalles de la categoría con los cuáles se realizarán las conversiones
        /// de las unidades
        /// </summary>
        [Browsable(false)]
        public BindingList<DetalleCategoriaUnidad> Detalles
        {
            get { return _detalles; }
            set 
            {
                _detalles = value;
            }
        }

        /// <summary>
        /// Obtiene las unidades de una categoría caso contrario NULL
        /// </summary>
        /// <returns></returns>
        public List<string> GetUnidades()
        {
            if (this.Detalles == null)
                return null;

            // Empty Detalles gives an empty list. Units equal to UnidadBase are dropped, and
            // duplicate units are kept.
            return this.Detalles.Select(categoria => categoria.Unidad).Where(p => p != this.UnidadBase).ToList();
        }

        /// <summary>
        /// Obtiene las equivalencias de las unidades de una categoría
        /// </summary>
        /// <param name="unidad"></param>
        /// <returns></returns>
        public Dictionary<string, decimal> BuildEquivalencias(string unidad)
        {
            if (this.Detalles == null)
                return null;

            Dictionary<string, decimal> equivalencias = new Dictionary<string, decimal>();

            // If a unit appears twice here, equivalencias.Add throws ArgumentException for the
            // repeated key.
            List<DetalleCategoriaUnidad> temporalUnidades = Detalles.Where(p => p.Unidad != unidad).ToList();

            foreach (DetalleCategoriaUnidad categoriaUnidad in temporalUnidades)
            {
                // When a unit is duplicated, the first matching detail supplies the value.
                decimal valorDeUso = Detalles.Where(p => p.Unidad == categoriaUnidad.Unidad).Select(categoria => categoria.ValorDeUso).FirstOrDefault();

                // This is null when unidad is missing from Detalles, which leaves the dictionary
                // empty. It throws DivideByZeroException when the ValorDeUso of unidad is zero.
                DetalleCategoriaUnidad categoriaFind = this.Detalles.FirstOrDefault(p => p.Unidad == unidad);

                if (categoriaFind != null)
                    equivalencias.Add(categoriaUnidad.Unidad, valorDeUso / categoriaFind.ValorDeUso);
            }

            return equivalencias;
        }

        /// <summary>
        /// Obtiene el cociente de las categorías enviadas
        /// </summary>
        /// <param name="unidadOrigen"></param>
        /// <param name="unidadDestino"></param>
        /// <returns></returns>
        public DetalleCategoriaUnidad GetCategoriaUnidad(string unidadOrigen, string unidadDestino)
        {
            // Detalles must not be null. The first detail of each unit is used, and the result is
            // a new detail that is not added to Detalles. Its ValorDeUso is origin / destination,
            // e.g. 1000 / 10 = 100. A zero destination value throws DivideByZeroException.
            List<DetalleCategoriaUnidad> Unidad = this.Detalles.Where(p => p.Unidad == unidadOrigen).ToList();

            if (Unidad.Count == 0)
                return null;

            DetalleCategoriaUnidad UnidadOrigen = Unidad.FirstOrDefault();

            List<DetalleCategoriaUnidad> Destino = this.Detalles.Where(p => p.Unidad == unidadDestino).ToList();

            if (Destino.Count == 0)
                return null;

            DetalleCategoriaUnidad UnidadDestino = Destino.FirstOrDefault();

            return new DetalleCategoriaUnidad()
            {
                Unidad = unidadOrigen,
                ValorDeUso = UnidadOrigen.ValorDeUso / UnidadDestino.ValorDeUso
            };
        }
    }
}
