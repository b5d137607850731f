/*
 * Groups lists of unit categories, inputs, suppliers and requisitions, as public fields plus one
 * property.
 */
using Compras.Domain.Entities;
using System.Collections.Generic;

namespace Controllers.Catalogos
{
    public class Datos
    {
        public List<CategoriaUnidad> CategoriaUnidades;
        public List<Insumo> Recursos;
        public List<Proveedor> Proveedores;

        public List<Requisicion> Requisiciones { get; set; }
    }
}
