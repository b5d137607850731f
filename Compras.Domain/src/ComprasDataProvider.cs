/*
 * Static helpers that read setup data through the entity context and build report containers.
 * CreateParametros opens a ComprasEntities context on ConnectionSingleton.Connection, so that
 * connection must be set before it is called. CreateDatos only forwards to CreateData.
 */
using Compras.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Compras.Domain
{
    public static class ComprasDataProvider
    {
        private static string caption;
        public static string Caption
        {
            get { return caption; }
            set { caption = value; }

        }

        /// <summary>
        /// Returns the first Parametros row, with CentroDeCostosOverlapping set true when at least
        /// one Empleados row exists, and throws when no incidencia of type "C" exists.
        /// </summary>
        public static Parametros CreateParametros()
        {
            Parametros parametros;
            bool overlapping = false;
            int incidencia;


            try
            {
                // The context is disposed when the using block ends, including on the return and
                // on the throw.
                using (var comprasEntities = new ComprasEntities(ConnectionSingleton.Connection))
                {

                    parametros = comprasEntities.Parametros.FirstOrDefault();

                    if (comprasEntities.Empleados.Count() > 0)
                    {
                        overlapping = true;
                    }

                    //Incidencia de compra
                    incidencia = comprasEntities.Incidencia.Where(p => p.TipoIncidencia.Tipo == "C").Count();
                    if (incidencia == 0)
                    {
                        throw (new Exception("No existe la incidencia de compras de acceso directo C700041"));
                    }

                    parametros.CentroDeCostosOverlapping = overlapping;

                    return parametros;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same arguments and result as CreateData, which it calls directly.
        /// </summary>
        public static DataContainer CreateDatos<T>(FilterModelReporteBase filterModelBase, string include="") where T : ItemApplication, new()
        {
            return CreateData<T>(filterModelBase, include);
        }

        /// <summary>
        /// Orders an empty list by ClaveInsumo, so the container always holds no items, a count of
        /// 0 and an empty query.
        /// </summary>
        public static DataContainer CreateData<T>(FilterModelReporteBase filterModelBase, string include="") where T : ItemApplication, new()
        {
            IEnumerable<T> iEnumerable = new List<T>();
            List<T> data = new List<T>();

            var query =  (from item in iEnumerable
                          orderby item.ClaveInsumo
                          select item).AsQueryable();


            return new DataContainer(data, data.Count, query);
        }
    }
}
