using UnityEngine;

// Lo que el menú le pasa al juego. Hay una sola instancia, que pasa de escena en escena
public class EstadoJuego : MonoBehaviour
{
    public static EstadoJuego estadoJuego;

    // Código desbloqueado en el menú
    [HideInInspector] public string codigoEnEscena = string.Empty;

    public bool pisosCrujen = true;
    public bool modoFantasma;

    // Bloqueos que pide la puerta
    [HideInInspector] public int bloqueos = 5;

    private void Awake()
    {
        if (estadoJuego != null && estadoJuego != this)
        {
            Destroy(gameObject);
            return;
        }
        estadoJuego = this;
        DontDestroyOnLoad(gameObject);
    }
}
