/*
 * Names a family by its Descripcion, which GetName returns in place of the base name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    public class Familia : ItemApplication
    {
        public override String GetName()
        {
            return this.Descripcion;
        }
    }
}
