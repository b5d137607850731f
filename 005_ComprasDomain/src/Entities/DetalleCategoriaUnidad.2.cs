using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    public class DetalleCategoriaUnidad:ItemApplication
    {

        decimal valorOrigen;
        private Boolean _estandar=true;
        private Boolean _editing;
        [MaxLength(80, ErrorMessage = "La longitud de la clave origen es de máximo 20 caracteres")]
        private String claveOrigen;
        private Boolean _editable;
        private string claveDestino;
        private string _categoriaEquivalente;
        private string _clave;
        private CategoriaUnidad _categoriaUnidad;
        private Insumo _insumo;

        public DetalleCategoriaUnidad()
        {
        }

        [NotMapped]
        public Boolean Editing { get => true; set => _editing = value; }
        [NotMapped]
        public Boolean Editable { get => true; set => _editable = value; }

        public DetalleCategoriaUnidad(CategoriaUnidad categoriaUnidad)
        {
            CategoriaUnidad = categoriaUnidad;
        }

        public DetalleCategoriaUnidad(Insumo insumo)
        {
            Insumo = insumo;
        }

        public Boolean Estandar { get => true; set => _estandar = value; }
        public decimal ValorOrigen { get => valorOrigen; set => valorOrigen = value; }
        /// <summary>
        /// Not stored; recomputed from Factor on each read. For example, ValorOrigen 5 gives 5 when
        /// CategoriaEquivalente is "PESO" and 50 otherwise.
        /// </summary>
        public decimal ValorDestino => Factor * valorOrigen;
        /// <summary>
        /// Text built on each read from both values and both keys, so it follows any change to
        /// them.
        /// </summary>
        public string Calculado { get => $"{ValorOrigen} {ClaveOrigen} Equivalen a {ValorDestino} {ClaveDestino}"; }
        /// <summary>
        /// Always sets ClaveOrigen, then copies the key into the header's fields. A null header
        /// stops after the first step. Any other header type is left untouched.
        /// </summary>
        public void SetClaveOrigen(string clave)
        {
            ClaveOrigen = clave;
            if (Encabezado is null)
                return;
            if(Encabezado is CategoriaUnidad)
            {
                ((CategoriaUnidad)Encabezado).Clave = clave;
                ((CategoriaUnidad)Encabezado).Nombre = clave;
            }
            if (Encabezado is Insumo)
            {
                ((Insumo)Encabezado).Unidad = clave;
                ((Insumo)Encabezado).Descripcion = clave;
            }
        }
        [NotMapped]
        public string ClaveDestino { get => claveDestino; set => claveDestino = value; }
        public string ClaveOrigen { get => claveOrigen; set => claveOrigen = value; }

        [MaxLength(80, ErrorMessage = "La longitud de la categoría equivalente es de máximo 20 caracteres")]
        public string CategoriaEquivalente { get => _categoriaEquivalente; set => _categoriaEquivalente = value; }

        /// <summary>
        /// The comparison is exact and case sensitive. Any other value, including null, gives 10.
        /// </summary>
        public decimal Factor => CategoriaEquivalente == "PESO" ? 1 : 10;

        public CategoriaUnidad CategoriaUnidad { get => _categoriaUnidad; set => _categoriaUnidad = value; }
        public Insumo Insumo { get => _insumo; set => _insumo = value; }
    }
}
