/*
 * Resolves the folders for reports, documents, downloaded files, backups, temporary files and
 * report templates, under the user's application-data and documents folders. Each static property
 * builds its path with Path.Combine and creates the directory if it is missing before returning
 * it, so every read touches the file system. The download folders are built on Documentos, and its
 * getter makes sure the parent exists first. Instance exposes one object, but every path property
 * is static.
 */
using System;
using System.IO;

namespace Compras.Domain
{
    public sealed class PathsSingleton
    {
      private static readonly PathsSingleton instance;

      private static string AppDataPath 
      {
         get 
         {
            return System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
         }
      }

      private static string DocsDataPath 
      {
       get
        {
          return System.Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }
     }

      /// <summary>
      /// CreateDirectory also creates any missing parent folders, so a nested path such as the
      /// Reportes chain is built in one call.
      /// </summary>
      private static void ValidaPath(string path)
      {
         if(!Directory.Exists(path))
            Directory.CreateDirectory(path);
      }
  
      /// <summary>
      /// The static constructor runs before the first use of any static member, so instance is
      /// ready when Instance is read.
      /// </summary>
      static PathsSingleton()
      {
        instance = new PathsSingleton();
      }

      private PathsSingleton()
      {
      }

      public static string Reportes 
      {
         get 
         {
            var path = Path.Combine(AppDataPath, "Mirabex", "Pedidos", "Reportes");
            ValidaPath(path);
            return path;
         }
      }

      public static string DocsIntercambio 
      {
         get 
         {
            // Unlike the other folders, this one sits directly under the user's Documents folder,
            // outside the Mirabex tree.
            var path = Path.Combine(DocsDataPath, "DocsIntegracion");
            ValidaPath(path);
            return path;
         }   
      }

      public static string Documentos 
      {
         get 
         {
            var path = Path.Combine(AppDataPath, "Mirabex", "Pedidos", "Documentos");
            ValidaPath(path);
            return path;
         }
      }

      public static string Requisiciones 
      {
         get 
         {
            // Reading Documentos first ensures the parent folder exists, then this subfolder is
            // created under it.
            var path = Path.Combine(Documentos, "RequisicionesDescargadas");
            ValidaPath(path);
            return path;
         }
      }

      public static string SolicitudesDeSurtido 
      {
         get 
         {
            var path = Path.Combine(Documentos, "SolicitudesDeSurtidoDescargadas");
            ValidaPath(path);
            return path;
         }
      }

      public static string OrdenesDeCompra 
      {
         get 
         {
            var path = Path.Combine(Documentos, "OrdenesDeCompraDescargadas");
            ValidaPath(path);
            return path;
         }
      }
      
      public static string Surtidos 
      {
         get 
         {
            var path = Path.Combine(Documentos, "SurtidosDescargados");
            ValidaPath(path);
            return path;
         }
      }

      public static string Respaldo 
      {
        get 
        {
            var path = Path.Combine(AppDataPath, "Mirabex", "Pedidos", "Respaldo");
            ValidaPath(path);
            return path;
        }
      }

      public static string Temporal
      {
          get
          {
              var path = Path.Combine(AppDataPath, "Mirabex", "Pedidos", "Temporal");
              ValidaPath(path);
              return path;
          }
      }

      public static string Vistas
      {
          get
          {
              // The folder name contains a space, which Path.Combine keeps as is.
              var path = Path.Combine(AppDataPath, "Mirabex", "Pedidos", "Plantillas Reportes");
              ValidaPath(path);
              return path;
          }
      }

      public static PathsSingleton Instance
      {
         get 
         {
            return instance;
         }
      }
   }
}
