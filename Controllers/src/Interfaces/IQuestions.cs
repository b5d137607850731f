using System.Windows.Forms;

namespace Controllers.Interfaces
{
    /// <summary>
    /// User prompts shared by grid and dialog views.
    /// </summary>
    public interface IQuestions
    {
        /// <summary>
        /// Pregunta si sí proceder
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        bool ConfirmationYN(string s);

        /// <summary>
        /// Pregunta como si el mensaje fuese de tipo Pregunta, con SI, NO y Cancelar
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        DialogResult Confirmation(string s);

        /// <summary>
        /// Muestra un mensaje
        /// </summary>
        /// <param name="s"></param>
        bool Message(string s);

        /// <summary>
        /// Pide capturar un valor
        /// </summary>
        /// <param name="title">Titulo de la pantalla</param>
        /// <param name="promptText">Texto de ayuda</param>
        /// <param name="value">El valor capturado</param>
        /// <returns>verdadero si le dieron ok, falso si no</returns>
        bool InputBox(string title, string promptText, ref string value);
    }
}
