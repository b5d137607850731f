/*
 * Creates the database and provides containers that carry data to lists and reports.
 * CreatorDatabase creates the ComprasContext database when it is absent. DataContainer and
 * DataReportContainer each wrap a main data source; DataContainer adds a Parametro, and
 * DerivedDataContainer adds a second DataCollection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Compras.Domain.Entities;

namespace Compras.Domain
{
    public class CreatorDatabase
    {
        public static bool Creado = false;
        /// <summary>
        /// The database is created only when Database.Exists reports it missing, so repeated calls
        /// leave an existing database untouched; the context is disposed when the using block ends.
        /// </summary>
        public static void CreateDatabase()
        {
            using (ComprasContext context = new ComprasContext())
            {
                if (!context.Database.Exists()) context.Database.Create();
            }
        }
    }
    [Serializable]
    public class DataContainer : ITypedList
    {
        List<ItemApplication> mainDataSource;
        Parametro parametro;
        public DataContainer()
        {
        }
        public DataContainer(DataCollection<ItemApplication> list)
        {
        }
        public List<ItemApplication> MainDataSource
        {
            get { return mainDataSource; }
            set { mainDataSource = value; }
        }
        public Parametro Parametros
        {
            get { return parametro; }
            set { parametro = value; }
        }
        /// <summary>
        /// Both ITypedList members return null for any accessors, so the class supplies no property
        /// descriptors or list name of its own.
        /// </summary>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return null;
        }
        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return null;
        }
    }
    [Serializable]
    public class DerivedDataContainer : DataContainer
    {
        private DataCollection<ItemApplication> moreProyectos;
        public DataCollection<ItemApplication> MoreProyectos
        {
            get { return moreProyectos; }
            set { moreProyectos = value; }
        }
    }
    public class DataReportContainer
    {
        DataCollection<ItemApplication> mainDataSource;
        public DataReportContainer()
        {
        }
        public DataReportContainer(DataCollection<ItemApplication> list)
        {
        }
        public DataCollection<ItemApplication> MainDataSource
        {
            get { return mainDataSource; }
            set { mainDataSource = value; }
        }
    }
}
