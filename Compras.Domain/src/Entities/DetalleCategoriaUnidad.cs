/*
 * Models one unit-category detail line whose destination value is derived from an origin value.
 * When Estandar is true, the origin is multiplied by the linked CategoriaUnidad's Factor;
 * otherwise it passes through unchanged. It can be built around a CategoriaUnidad, an Insumo, or
 * neither. Editing and Editable are UI flags kept out of the mapping by NotMapped, and Calculado
 * labels which of the two rules applies.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    public class DetalleCategoriaUnidad : ItemApplication
    {
        /// <summary>
        /// Backing store for ValorOrigen; ValorDestino reads it directly, so both always see the
        /// same value.
        /// </summary>
        decimal valorOrigen = 0;

        [NotMapped]
        public bool Editing { get; set; } = true;

        [NotMapped]
        public bool Editable { get; set; } = true;

        public DetalleCategoriaUnidad(CategoriaUnidad categoriaUnidad)
        {
            CategoriaUnidad = categoriaUnidad;
        }

        public DetalleCategoriaUnidad(Insumo insumo)
        {
            Insumo = insumo;
        }

        public DetalleCategoriaUnidad()
        {

        }

        [ItemEqual]
        public Boolean Estandar { get; set; } = true;

        [ItemEqual]
        public decimal ValorOrigen { get { return this.valorOrigen; } set { this.valorOrigen = value; } }


        /// <summary>
        /// Example: with Estandar true, valorOrigen 2.5 and Factor 4, the result is 10. With no
        /// CategoriaUnidad it gives 0 rather than throwing. With Estandar false it returns 2.5 as
        /// entered.
        /// </summary>
        public decimal ValorDestino
        {
            get
            {
                if (this.Estandar)
                {
                    if (this.CategoriaUnidad != null)
                        return this.valorOrigen * this.CategoriaUnidad.Factor ;
                    else
                        return 0;
                }
                else
                {
                    return this.valorOrigen;
                }
            }
        }

        /// <summary>
        /// Read-only text that follows Estandar, so it changes whenever ValorDestino switches rule.
        /// </summary>
        public string Calculado
        {
            get
            {
                if (this.Estandar)
                    return "Norma Automática";

                return "Norma de Usuario";
            }
        }

        [MaxLength(80, ErrorMessage = "La longitud de la clave origen es de máximo 20 caracteres")]

        private string claveOrigen;
        /// <summary>
        /// Sets the same field that the ClaveOrigen setter writes.
        /// </summary>
        public void SetClaveOrigen(string clave)
        {

            this.claveOrigen = clave;
        }

        private string claveDestino;

        [NotMapped]
        public string ClaveDestino { get { return this.claveDestino; } set { this.claveDestino = value; } }

        [ItemEqual]
        public string ClaveOrigen { get { return this.claveOrigen; } set { this.claveOrigen = value; } }

        [MaxLength(80, ErrorMessage = "La longitud de la categoría equivalente es de máximo 20 caracteres")]
        [ItemEqual]
        public String CategoriaEquivalente { get; set; }
        /// <summary>
        /// Mirrors CategoriaUnidad.Factor and falls back to 0 when no category is linked, the same
        /// fallback ValorDestino uses.
        /// </summary>
        public decimal Factor
        {
            get
            {
                if (this.CategoriaUnidad != null)
                    return CategoriaUnidad.Factor;
                else
                    return 0;
            }
        }

        public CategoriaUnidad CategoriaUnidad { get; set; }
        public Insumo Insumo { get; set; }

        public string Unidad { get; set; }

        public decimal ValorDeUso { get; set; }

    }
}
