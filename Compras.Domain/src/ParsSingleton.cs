/*
 * Shares one Parametro across the process. The static constructor creates the only instance, and
 * Parametro stays null until some caller sets it through Instance.
 */
using Compras.Domain.Entities;

namespace Compras.Domain
{
    public sealed class ParsSingleton
    {
      private static readonly ParsSingleton instance;
      private Parametro parametro = null;

      static ParsSingleton()
      {
        instance = new ParsSingleton();
      }

      private ParsSingleton()
      {
      }

      public Parametro Parametro
      {
           get
           {
              return parametro;
           }   

           set
           {
              parametro = value;
           }

      }

      public static ParsSingleton Instance
      {
         get 
         {
            return instance;
         }
      }
    }
}
