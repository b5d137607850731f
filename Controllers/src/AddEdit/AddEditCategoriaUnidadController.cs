/*
 * Maintains unit categories. Saving and updating convert the reference factors before they persist
 * the category. Adding and removing details changes the in-memory Detalles list, and
 * ModelBase.ModoCategoria decides whether an existing key is overwritten in place.
 * GetCategoriaUnidad builds a new, unsaved category from rows deserialized from FileDatos: it
 * looks up the row by index, or by name when the indexed row's name differs.
 */
using Compras.Domain.Entities;
using Compras.Domain.Model;
using Compras.ServicioSerializar;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Controllers.AddEdit
{
    public class AddEditCategoriaUnidadController : AddEditController
    {
        /// <summary>
        /// Passed to the XML deserializer in GetCategoriaUnidad, so it must be set before that
        /// method is called.
        /// </summary>
        public string FileDatos { get; set; }

        public override void SaveItem(ItemApplication itemApplication)
        {
            CategoriaUnidad categoria = (CategoriaUnidad)itemApplication;

            // Factors are converted before Guardar, so the stored category holds the converted
            // values.
            categoria.ConvertirFactoresReferencia();
            categoria.Guardar();
        }

        public override void UpdateItem(ItemApplication itemApplication)
        {
            CategoriaUnidad categoria = (CategoriaUnidad)itemApplication;

            categoria.ConvertirFactoresReferencia();
            categoria.Modificar();
        }

        public override ItemApplication ExisteClave(string clave, string incluir = "")
        {
            return CategoriaUnidad.ExisteClave(clave, incluir);
        }

        /// <summary>
        /// In edit mode an existing key overwrites its detail in place; otherwise a detail with the
        /// same key is taken out first, so the new detail replaces it and the others remain.
        /// </summary>
        public override string AddItemDetalle(ItemApplication itemApplication)
        {
            CategoriaUnidad categoriaUnidadModelo = (CategoriaUnidad)itemApplication;

            // The in-place path needs both an existing key and edit mode; in add mode a matching
            // key goes through the remove-then-add path instead.
            if (categoriaUnidadModelo.Detalles.Any(x => x.Clave.Equals(categoriaUnidadModelo.Detalle.Clave)) && ModelBase.ModoCategoria == CategoriaAddEdit.Editar)
            {
                DetalleCategoriaUnidad detalleModelo = categoriaUnidadModelo.Detalles.FirstOrDefault(x => x.Clave.Equals(categoriaUnidadModelo.Detalle.Clave));
                DetalleCategoriaUnidad detalleAgregar = categoriaUnidadModelo
                    .Detalle.ShallowCopy();

                // The matched detail is found again by its system key and takes the copied values,
                // so that key stays the same and is returned.
                categoriaUnidadModelo.Detalles.FirstOrDefault(e => e.ClaveFormatoSistema.Equals(detalleModelo.ClaveFormatoSistema)).Copy(detalleAgregar);
                return detalleModelo.ClaveFormatoSistema;
            }

            categoriaUnidadModelo.Detalles.Remove(categoriaUnidadModelo.Detalles.FirstOrDefault(x => x.Clave.Equals(categoriaUnidadModelo.Detalle.Clave)));
            // A shallow copy is added, so later edits to the form's Detalle object don't change
            // the stored entry.
            return categoriaUnidadModelo.AddDetalle(categoriaUnidadModelo.Detalle.ShallowCopy());
        }

        public override void RemoveItemDetalle(string clave)
        {
            // Both branches remove the first detail of the active category whose FormatKey equals
            // clave.
            if (ModelBase.ModoCategoria == CategoriaAddEdit.Editar)
            {
                DetalleCategoriaUnidad detalleModelo = ModelBase.CategoriaUnidadActiva.Detalles.FirstOrDefault(x => x.FormatKey == clave);
                ModelBase.CategoriaUnidadActiva.Detalles.Remove(detalleModelo);
                return;
            }

            CategoriaUnidad categoriaUnidadModelo = (CategoriaUnidad)ModelBase.CategoriaUnidadActiva;
            categoriaUnidadModelo.Detalles.Remove(categoriaUnidadModelo.Detalles.FirstOrDefault(x => x.FormatKey == clave));
        }

        public CategoriaUnidad GetCategoriaUnidad(int index, string name)
        {
            var ente = new CategoriaUnidad();
            // The whole file is deserialized again on every call, and index must fall inside the
            // resulting row array.
            RowCategoria[] filas = (RowCategoria[])GenericSerializeHandler<RowCategoria[]>.XmlDeSerialize(FileDatos);
            var element = filas[index];

            // If the indexed row's name differs (case-insensitive, current culture), the first row
            // with the wanted name is used, e.g. index 2 holds "Masa" but the name is "longitud",
            // so the "Longitud" row is used; with no match, the indexed row is kept.
            if (!string.Equals(element.Nombre, name, StringComparison.CurrentCultureIgnoreCase))
            {
                foreach (RowCategoria row in filas)
                {
                    if (!string.IsNullOrWhiteSpace(row.Nombre) && string.Equals(row.Nombre, name, StringComparison.CurrentCultureIgnoreCase))
                    {
                        element = row;
                        break;
                    }
                }
            }

            ente.Nombre = element.Nombre;
            ente.Unidad = element.Unidad;
            // The description is filled with the row name as well.
            ente.Descripcion = element.Nombre;
            ente.ListaUnidadMedida = new List<UnidadMedida>();

            // Rows with a blank name are skipped. Valor is parsed with the invariant culture, so
            // "0.5" gives 0.5 and text that can't be parsed gives 0.
            foreach (RowUn item in element.Un)
            {
                if (string.IsNullOrWhiteSpace(item.Nombre))
                    continue;

                UnidadMedida temp = new UnidadMedida
                {
                    Categoria = element.Nombre,
                    Descripcion = item.Nombre,
                    Sistema = item.Sistema ?? string.Empty,
                    NombreUnidad = item.Nombre,
                    Unidad = item.Nombre,
                    Valor = decimal.TryParse(item.Valor, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal valor) ? valor : 0
                };

                ente.ListaUnidadMedida.Add(temp);
            }

            // A second pass over the same rows adds one detail per named unit, keyed by the unit
            // name and with the raw Valor text as description; FkCategoriaUnidadId comes from the
            // new, unsaved category.
            foreach (RowUn item in element.Un)
            {
                if (string.IsNullOrWhiteSpace(item.Nombre))
                    continue;

                DetalleCategoriaUnidad temporal = new DetalleCategoriaUnidad()
                {
                    Clave = item.Nombre,
                    Descripcion = item.Valor ?? string.Empty,
                    FkCategoriaUnidadId = ente.ApplicationId
                };

                ente.AddDetalle(temporal);
            }

            return ente;
        }

        public override List<ItemApplication> Seed()
        {
            return null;
        }
    }
}
