using System.Collections.Generic;
using Compras.Domain.Entities;

namespace Compras.Domain
{
    public class TraspasoViewModel : ItemViewModelBase
    {
        public Traspaso Traspaso { get; set; }
        /// <summary>
        /// AlmacenesProjection and AlmacenesProjection2 are independent lists; nothing here keeps
        /// them in step.
        /// </summary>
        public List<ItemApplication> AlmacenesProjection { get; set; }
        public List<ItemApplication> AlmacenesProjection2 { get; set; }
        public List<Proyecto> proyectos { get; set; }
    }
}
