using System;
using System.Collections.Generic;
using System.Linq;

namespace Compras.Domain
{
	/// <summary>
	/// Utilerias para el Manejo de Interacción con Bases de Datos
	/// </summary>
	public static class LinQUtils
    {
        /// <summary>
        /// Busca la Clave Máxima que se encuentre en algún detalle
        /// </summary>
        /// <param name="detalles">Detalles donde se buscará la Clave</param>
        /// <returns>Siguiente Clave de Siguiente Detalle</returns>
        public static string NextClaveDetalle(IEnumerable<Entities.ItemApplication> detalles)
        {
            // Claves are ordered by their number, so "10" sorts above "9" and is taken as the highest.
            var detalle = detalles.ToList().OrderByDescending(p => Convert.ToInt32(p.Clave)).FirstOrDefault();
            if(detalle == null)
            {
                // This is reached only for an empty list, so the answer is "1".
                var d = detalles.SingleOrDefault(p => p.Clave == "1" || p.Clave == "01" || p.Clave == "001" || p.Clave == "0001");
                if (d == null)
                    return "1";
                else
                    return "2";
            }

            // The result keeps the width of the highest Clave: "009" gives "010", "12" gives "13"
            // and "99" gives "100".
            int abre = detalle.Clave.Length;
            // A non-numeric Clave throws FormatException.
            int valor = Convert.ToInt32(detalle.Clave);
            valor += 1;
            string cero = "";
            for (int a = Convert.ToString(valor).Length; a < abre; a++)
                cero += "0";
            return cero + Convert.ToString(valor);
        }
        /// <summary>
        /// Renumera los Detalles que se requiera enviar a esta función
        /// </summary>
        /// <param name="detalles">Detalles que se desea Renumerar</param>
        public static void Renumera(IEnumerable<Entities.ItemApplication> detalles)
        {
            // An empty list throws here. The part of the first Clave from its first zero on sets
            // the width: "010" gives width 3, so 1 becomes "001"; an unpadded "1" gives none.
            var cuenta = detalles.First().Clave;
            // Se Toman los Ceros que preceden al Número
            while (cuenta.Length > 0 && !cuenta.StartsWith("0"))
                cuenta = cuenta.Substring(1);
            // Los Ceros que faltan son el Número de Ceros que deben de ir en el Renumerado
            int lleva = cuenta.Length;

            int renumero = 1, longitud = detalles.Count();
            while (renumero <= longitud)
            {
                string renumerado = renumero.ToString();
                // Agrega los Ceros Necesarios al Número
                while (renumerado.Length < lleva)
                    renumerado = "0" + renumerado;
                var detalle = detalles.SingleOrDefault(p => p.Clave == renumerado);
                if (detalle == null)
                {
                    // A Clave missing in its padded form is given to the detail in its place, which
                    // holds it unpadded or, after a gap, the next higher one.
                    var d = detalles.ElementAt(renumero - 1);
                    d.Clave = renumerado;
                }
                renumero++;
            }
        }
    }
}
