/*
 * Describes one line of a Traspaso: the input being moved (key, resource id, unit, description),
 * how much exists, the transfer amount and how much is moved. The remaining quantity is derived
 * from those amounts rather than stored.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    public class DetalleTraspaso : ItemApplication
    {
        private decimal cantidadATraspasar;
        /// <summary>
        /// Starts as true for every new line and is marked NotMapped, so the flag lives only in
        /// memory and is not persisted.
        /// </summary>
        private Boolean _modificar = true;
        private decimal cantidad;
        private decimal _cantidadExistente;
        private decimal _montoDelTraspaso;
        private Traspaso _traspaso;
        private string _unidad;
        private string _claveInsumo;
        private Guid _recursoId;
        private string _descripcionInsumo;

        [NotMapped]
        public Boolean Modificar { get => _modificar; set => _modificar = value; }
        /// <summary>
        /// Ties the line to its parent Traspaso at creation; the parameterless constructor leaves
        /// Traspaso null.
        /// </summary>
        public DetalleTraspaso(Traspaso traspaso)
        {
            Traspaso = traspaso;
        }
        public DetalleTraspaso()
        {
        }
        public Traspaso Traspaso { get => _traspaso; set => _traspaso = value; }
        [MaxLength(80, ErrorMessage = "La longitud de la clave de la unidad es de máximo 80 caracteres")]
        public string Unidad { get => _unidad; set => _unidad = value; }
        [MaxLength(80, ErrorMessage = "La longitud de la clave de la clave del recurso es de máximo 80 caracteres")]
        public string ClaveInsumo { get => _claveInsumo; set => _claveInsumo = value; }
        [Browsable(false)]
        public Guid RecursoId { get => _recursoId; set => _recursoId = value; }
        /// <summary>
        /// The description is NotMapped, so it has to be filled in from elsewhere each time and is
        /// not stored with the line.
        /// </summary>
        [NotMapped]
        public string DescripcionInsumo { get => _descripcionInsumo; set => _descripcionInsumo = value; }
        public decimal CantidadExistente { get => _cantidadExistente; set => _cantidadExistente = value; }
        public decimal MontoDelTraspaso { get => _montoDelTraspaso; set => _montoDelTraspaso = value; }
        public decimal CantidadATraspasar { get => cantidadATraspasar; set => cantidadATraspasar = value; }

        /// <summary>
        /// Recomputed on every read with no lower bound; for example, existing 10, transfer amount
        /// 5 and quantity to move 3 give 10 + 5 - 3 = 12, while moving 20 would give -5.
        /// </summary>
        public decimal CantidadRestante => CantidadExistente + MontoDelTraspaso - CantidadATraspasar;
    }
}
