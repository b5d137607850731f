/*
 * Reads name/value pairs from the XML file once, in the constructor, into a dictionary.
 * GetParameter reads only that dictionary, AddOrUpdate changes it in memory, and Save or
 * SaveToFile writes the whole dictionary back. Nothing reaches the disk until a save is called,
 * and changes made to the file after construction are not seen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace JalreRex.Commons.Services
{
    /// <summary>
    /// Parámetros con nombre guardados en un archivo XML (&lt;Parametros&gt;&lt;Parametro Nombre="" Valor=""/&gt;).
    /// Una ruta relativa se toma dentro de la carpeta común de datos de los programas, en Altavia.
    /// </summary>
    public class ParametersManager
    {
        /// <summary>
        /// Uses the default case-sensitive string comparer; if the file repeats a Nombre, the last
        /// Valor read wins.
        /// </summary>
        private readonly Dictionary<string, string> parametros = new Dictionary<string, string>();
        private readonly string archivo;

        /// <summary>
        /// With this constructor archivo stays null, so only SaveToFile, given an explicit path,
        /// has a file to write to.
        /// </summary>
        public ParametersManager()
        {
        }

        public ParametersManager(string rutaRelativa)
        {
            // Backslashes become the platform separator, so "Compras\\Parametros.xml" resolves to
            // the common data folder, then Altavia/Compras/Parametros.xml.
            archivo = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Altavia",
                rutaRelativa.Replace('\\', Path.DirectorySeparatorChar));
            // A missing file leaves the dictionary empty, so every GetParameter returns its
            // default.
            if (File.Exists(archivo))
            {
                foreach (var parametro in XElement.Load(archivo).Elements("Parametro"))
                {
                    parametros[(string)parametro.Attribute("Nombre")] = (string)parametro.Attribute("Valor");
                }
            }
        }

        public object GetParameter(string nombre, object valorPorOmision)
        {
            string valor;
            // The default is returned only for absent names; a stored null is returned as null.
            // The result is typed object, so callers cast it.
            return parametros.TryGetValue(nombre, out valor) ? valor : valorPorOmision;
        }

        public void AddOrUpdate(string nombre, string valor)
        {
            parametros[nombre] = valor;
        }

        public void Save()
        {
            SaveToFile(archivo);
        }

        public void SaveToFile(string ruta)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ruta));
            // The folder is created first so a new path can be written; null values are saved as
            // "" and read back as empty strings.
            new XElement("Parametros", parametros.Select(p => new XElement("Parametro", new XAttribute("Nombre", p.Key), new XAttribute("Valor", p.Value ?? ""))))
                .Save(ruta);
        }
    }
}
