namespace Compras.Seguridad
{
    /// <summary>
    /// Datos de seguridad de la sesión: la cuenta del usuario que entró al programa.
    /// </summary>
    public class Sesion
    {
        public string UserName { get; set; }
    }

    /// <summary>
    /// Process-wide holder of the session's security data; the program's start sets UserName once
    /// the login succeeds.
    /// </summary>
    public sealed class SeguridadSingleton
    {
        private static readonly SeguridadSingleton instance = new SeguridadSingleton();

        private SeguridadSingleton() { }

        public static SeguridadSingleton GetInstance()
        {
            return instance;
        }

        public Sesion Seguridad { get; } = new Sesion();
    }
}
