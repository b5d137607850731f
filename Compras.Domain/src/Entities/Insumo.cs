using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Compras.ServicioSerializar;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// Supply item that converts quantities between its units using the factors of the unit
    /// categories passed in.
    /// </summary>
    [Table("Insumos")]
    public class Insumo: ItemApplication
    {
        private string unidadDeManejo;
        private string unidadBase;
        private string categoriaDeManejo;

        #region ItemApplication
        [ItemEqual]
        public TipoDeInsumo TipoDeInsumo { get; set; }
        [ItemEqual]
        public bool Indivisible { get; set; } = true;
        [MaxLength(80, ErrorMessage = "La longitud de la unidad vista es de máximo 80 caracteres")]
        [ItemEqual]
        public string UnidadVista { get; set; }

        [NotMapped]
        public decimal ValorDeUso { get; set; }
        #endregion

        [MaxLength(80, ErrorMessage = "La longitud de la unidad base es de máximo 80 caracteres")]
        [ItemEqual]
        public string UnidadBase { get => unidadBase; set => unidadBase = value; }

        [MaxLength(80, ErrorMessage = "La longitud de la familia es de máximo 80 caracteres")]
        [ItemEqual]
        public string ClaveFamilia { get; set; }

        public Guid FamiliaId { get; set; }

        /// <summary>
        /// Categoria a la que pertenece el insumo, de la aplicación
        /// </summary>
        [ItemEqual]
        [MaxLength(80, ErrorMessage = "La longitud de la categoría de manejo es de máximo 80 caracteres")]
        public string CategoriaDeManejo { get => categoriaDeManejo; set => categoriaDeManejo = value; }
        /// <summary>
        /// Unidad del insumo en manejo
        /// </summary>
        [MaxLength(80, ErrorMessage = "La longitud de la unidad de manejo es de máximo 80 caracteres")]
        [ItemEqual]
        public string UnidadDeManejo { get => unidadDeManejo; set => unidadDeManejo = value; }
        string unidadUniversal;

        [ItemEqual]
        [MaxLength(80, ErrorMessage = "La longitud de la unidad de manejo es de máximo 80 caracteres")]
        public string UnidadUniversal { get => unidadUniversal; set => unidadUniversal = value; }
        /// <summary>
        /// Variable para saber si un insumo es corporativo o no, corporativo es un estándar entre todos los centros de trabajo, a lo contrario no es corporativo.
        /// </summary>
        [ItemEqual]
        public bool Corporativo { get; set; } = true;

        [Browsable(false)]
        public BindingList<DetalleCategoriaUnidad> Detalles { get; set; }

        public Dictionary<string, decimal> BuildEquivalencias(string unidad)
        {
            // A unit that is not in Detalles gets a divisor of 1, so its factors come back
            // unchanged. Detalles must not be null, and a zero factor for the chosen unit throws.
            var valorDeUso = Detalles.FirstOrDefault(p => p.Unidad == unidad)?.Factor ?? 1;
            // Every factor is divided by the chosen unit's factor, so that unit maps to 1. For
            // example, factors 1000 and 1 give 1 and 0.001. A repeated Unidad makes ToDictionary
            // throw.
            return Detalles.ToDictionary(categoriaUnidad => categoriaUnidad.Unidad, categoriaUnidad => categoriaUnidad.Factor / valorDeUso);
        }

        public decimal GetFactorDeEquivalencia(BindingList<DetalleCategoriaUnidad> categoriaUnidades,
            string uRequisitada,
            string uDeManejo)
        {
            var detalleRequisitado = categoriaUnidades.FirstOrDefault(p => p.Unidad == uRequisitada);
            var detalleEmpaque = categoriaUnidades.FirstOrDefault(p => p.Unidad == uDeManejo);
            // Returns 0 when either unit is missing. Callers cannot tell this apart from a real
            // zero factor.
            if (detalleEmpaque == null || detalleRequisitado == null) return 0;
            // The requested factor is divided by the handling factor, so 12 over 1 gives 12. This
            // is the reverse order of the quantity conversions below.
            return detalleRequisitado.Factor / detalleEmpaque.Factor;
        }

        public string GetCategoria(string unidadRequisitada, IEnumerable<CategoriaUnidad> categorias)
        {
            // The first category with a detail in the requested unit, or null when none has one.
            return (
                from c in categorias
                from categoriaUnidad in c.Detalles
                where categoriaUnidad.Unidad == unidadRequisitada
                select c.Categoria).FirstOrDefault();

        }

        /// <summary>
        /// Dada una cantidad de una unidad requisitada, se obtienen las equivalencias que su categoria de unidad posee, para convertir la cantidad en su equivalencia por medio de la unidad de manejo y su unidad base asignado a la propiedad UnidadBase.
        /// </summary>
        /// <param name="cantidad"></param>
        /// <param name="unidadRequisitada"></param>
        /// <param name="categorias"></param>
        /// <returns></returns>
        public decimal GetCantidadEquivalenteEnRecurso(decimal cantidad, string unidadRequisitada, IEnumerable<CategoriaUnidad> categorias)
        {
            // With no base unit or no requested unit, the quantity converts to 0.
            if (unidadBase == null || unidadRequisitada == null) return 0;
            // Grouping by category name means both units must share a category. The first non-zero
            // ratio wins. If no category holds both, the factor stays 0 and so does the result.
            var factor = categorias.SelectMany(c =>
                    c.Detalles.Where(p => p.Unidad == unidadBase || p.Unidad == unidadRequisitada),
                    (c, categoriaUnidad) => new { c, categoriaUnidad })
                .GroupBy(p => p.c.Categoria)
                .Select(gr =>
                {
                    var uRequisitada = gr.FirstOrDefault(p => p.categoriaUnidad.Unidad == unidadRequisitada);
                    var uDeManejo = gr.FirstOrDefault(p => p.categoriaUnidad.Unidad == unidadBase);
                    // Base factor divided by requested factor: 2 requested at factor 1 against a
                    // base of 1000 gives 2000. A zero requested factor throws.
                    if (uRequisitada != null && uDeManejo != null) return uDeManejo.categoriaUnidad.Factor / uRequisitada.categoriaUnidad.Factor;
                    return 0;
                }).FirstOrDefault(f => f != 0);
            return cantidad * factor;
        }

        /// <summary>
        /// Dada una cantidad de una unidad requisitada, se obtienen las equivalencias que su categoria de unidad posee, para convertir la cantidad en su equivalencia por medio de la unidad de manejo y su unidad base asignado a la propiedad UnidadBase.
        /// </summary>
        /// <param name="cantidad"></param>
        /// <param name="unidadRequisitada"></param>
        /// <param name="categorias"></param>
        /// <returns></returns>
        public decimal GetCantidadEquivalente(decimal cantidad, string unidadRequisitada, IEnumerable<CategoriaUnidad> categorias)
        {
            // Same lookup as above, but it uses the universal unit instead of the base unit.
            var factor = categorias.SelectMany(c => c.Detalles.Where(p => p.Unidad == this.UnidadUniversal || p.Unidad == unidadRequisitada),
                    (c, categoriaUnidad) => new {c, categoriaUnidad}).GroupBy(p => p.c.Categoria)
                .Select(gr =>
                {
                    var uRequisitada = gr.FirstOrDefault(p => p.categoriaUnidad.Unidad == unidadRequisitada);
                    var uDeManejo = gr.FirstOrDefault(p => p.categoriaUnidad.Unidad == this.UnidadUniversal);
                    if (uRequisitada != null && uDeManejo != null) return uDeManejo.categoriaUnidad.Factor / uRequisitada.categoriaUnidad.Factor;
                    return 0;
                }).FirstOrDefault(f => f != 0);
            // Fallback chain. If the unit is the same, the factor is 1. Otherwise the handling and
            // requested units are found in any category. If nothing is found, the factor stays 0.
            if (factor == 0)
            {
                if (this.UnidadUniversal == unidadRequisitada)
                    factor = 1;
                else
                {
                    var categoriaRecurso = categorias.SelectMany(p => p.Detalles, (p, detalle) => new {p, detalle})
                        .FirstOrDefault(p => p.detalle.Unidad == UnidadDeManejo);
                    var categoriaIngreso = categorias.SelectMany(p => p.Detalles, (p, detalle) => new {p, detalle})
                        .FirstOrDefault(p => p.detalle.Unidad == unidadRequisitada);
                    if (categoriaIngreso != null && categoriaRecurso != null)
                    {
                        // If both are in one category, use handling over requested. Otherwise
                        // convert one unit through the base unit.
                        if (categoriaIngreso.p.Categoria == categoriaRecurso.p.Categoria)
                            factor = categoriaRecurso.detalle.Factor / categoriaIngreso.detalle.Factor;
                        else
                            factor = this.GetCantidadEquivalenteEnRecurso(1, unidadRequisitada, categorias);
                    }
                }
            }
            return cantidad * factor;
        }
    }
}
