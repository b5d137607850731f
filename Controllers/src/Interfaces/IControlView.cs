using System.Collections.Generic;

namespace Controllers.Interfaces
{
    /// <summary>
    /// Vista con un campo de captura por propiedad del item (DictionaryFields[nombre]).
    /// </summary>
    public interface IControlView
    {
        Dictionary<string, object> DictionaryFields { get; }
    }

    /// <summary>
    /// Campo de captura que puede mostrar el mensaje de error de su valor.
    /// </summary>
    public interface IField
    {
        void SetField(string mensaje);
    }
}
