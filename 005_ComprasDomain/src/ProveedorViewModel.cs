using Compras.Domain.Entities;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

namespace Compras.Domain
{
    /// <summary>
    /// The family list starts null and stays null until a caller assigns it.
    /// </summary>
    public class ProveedorViewModel : ItemViewModelBase
    {
        private IEnumerable<Familia> familias;

        public IEnumerable<Familia> Familias
        {
            get { return familias; }
            set { familias = value; }
        }

        public ProveedorViewModel() {  }
        

    }
}
