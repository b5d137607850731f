/*
 * Manages projects (Proyecto) under the organization-development menu. Seed lists the projects not
 * flagged Eliminar, and Help shows the project preset file. CreaProyecto either inserts a new
 * project filled with default data or relinks an existing one to a contracting project.
 * CreaProyecto reads the Responsable property, so callers set it first, and it saves through the
 * shared _db context before re-reading the project by Clave.
 */
using Compras.Domain.Helpers;
using Compras.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Controllers.AddEdit
{
    public class AddEditProyectoController : AddEditController
    {

        /// <summary>
        /// Assigned to each project that CreaProyecto inserts. If it is left unset, it stays null
        /// and the new project gets no Responsable.
        /// </summary>
        public Responsable Responsable { get; set; }
        public void AddItemDetalle()
        {
            var proyectoModelo = (Proyecto)AddEditModel;
        }

        #region constructor
        public AddEditProyectoController() : base(
            title: Ajustes.proyecto_responsable,
            model: new Proyecto(),
            uri: Ajustes.AjustesNames.proyecto,
            parentMenu: Ajustes.desarrolloDeOrganizacion,
            addEditModel: new Proyecto(),
            pages: PaginasProyecto()
            ) { }
        #endregion

        #region métodos obligatorios
        public override void SaveItem(ItemApplication itemApplication)
        {
        }

        public override void UpdateItem(ItemApplication itemApplication)
        {
        }

        public override void Help()
        {
            // The preset file name is the Project setting followed by ".cfg".
            Main.DisplayPresets($"{Ajustes.AjustesNames.Project}.cfg");
        }

        public override ItemApplication ExisteClave(string clave, string incluir = "")
        {
            return null;
        }

        #endregion

        public override List<ItemApplication> Seed()
        {
            var proyectos = _db
                .Proyectos
                .Where(x => !x.Eliminar)
                .ToList();

            var itemApplications = new List<ItemApplication>();

            foreach (var proyecto in proyectos)
            {
                // Each project becomes one ItemApplication through CreaItemApplication, in the
                // order the query returned them.
                var itemApplication = CreaItemApplication<Proyecto>(proyecto);
                itemApplications.Add(itemApplication);
            }
            return itemApplications;
        }

        public Proyecto CreaProyecto(string proyectoClave, Proyecto corporativo)
        {
            var result = _db.Proyectos.FirstOrDefault(x => x.Clave == proyectoClave);
            // BaseDatos stores the connection string as cut by SubstringSeguro(0, 15). It is
            // computed before the branch, though only the insert path uses it.
            var baseDatos = Ajustes.Default.ComprasConnectionString.SubstringSeguro(0, 15);
            // Only a clave with no existing project creates a new record.
            if (result is null)
            {
                // Catalogue references are looked up by fixed keys with FirstOrDefault. A key
                // missing from its table leaves that reference null instead of failing.
                var proyecto = new Proyecto
                {
                    #region Información
                    Uuid = Guid.NewGuid(),
                    Clave = proyectoClave,
                    Nombre = $"{proyectoClave}-Proyecto",
                    Responsable = Responsable,
                    #endregion

                    #region Datos de ubícación
                    Calle = "s/n",
                    Poblacion = "Poblado Ejemplo",
                    Colonia = "Colonia Ejemplo",
                    CodPostal = "00000",
                    #endregion

                    #region Datos de facturación
                    RazonSocial = "s/n",
                    RFC = "-----------XAXX010101",
                    UsoDeCFDI = _db.Fiscals.FirstOrDefault(x => x.Clave == "P01"),
                    FormaDePago = _db.FormaDePagoes.FirstOrDefault(x => x.Clave == "99"),
                    MetodoDePago = _db.MetodoDePagoes.FirstOrDefault(x => x.Clave == "PPD"),
                    EsPagoDeNomina = false,
                    #endregion

                    #region Información adicional
                    Telefono1 = "s/n",
                    Telefono2 = "s/n",
                    Telefono3 = "s/n",
                    Correo = "sistemas@empresa.example",
                    Comentario = "Proyecto gestionado por Prevalidador.",
                    Fiscal = _db.Fiscals.FirstOrDefault(x => x.Clave == "PM"),
                    FichaDeIntegracion = _db.FichaDeIntegracions.FirstOrDefault(x => x.FolioInterno == "001"),
                    #endregion

                    #region Datos de recurso externo
                    FuenteDeInformacion = _db.FuenteDeInformacions.FirstOrDefault(x => x.Clave == "A"),
                    ClasificacionDeProveedor = _db.ClasificacionDeProveedors.FirstOrDefault(x => x.Clave == "CM"),
                    ProyectoContratante = corporativo,
                    Nomina = _db.Nominas.FirstOrDefault(x => x.Nombre == "Servicios profesionalistas honorarios"),
                    #endregion

                    #region Datos de la aplicación
                    BaseDatos = baseDatos,
                    Predeterminado = true,
                    Bloqueado = false,
                    Eliminar = false,
                    Mostrar_ActualizaCorporativo = false,
                    Tipo = TipoNegocio.Proyecto.ToString()
                    #endregion
                };

                _db.Proyectos.Add(proyecto);
                _db.SaveChanges();

                // Re-reads by Clave after SaveChanges, so the caller gets the project as the
                // context now tracks it.
                return _db.Proyectos.FirstOrDefault(x => x.Clave == proyectoClave);
            }

            // On an existing record only the contracting project changes; all its other fields
            // stay as stored.
            result.ProyectoContratante = corporativo;

            // Marking the entry Modified makes Entity Framework write the record's properties on
            // SaveChanges, even if change tracking did not pick up the edit.
            _db.Entry(result).State = System.Data.Entity.EntityState.Modified;

            _db.SaveChanges();

            return _db.Proyectos.FirstOrDefault(x => x.Clave == proyectoClave);
        }
    }
}
