using UnityEngine;

// Guarda el idioma elegido. Hay una sola instancia, que pasa de escena en escena
public class ManagerIdioma : MonoBehaviour
{
    public static ManagerIdioma managerIdioma;

    // "en" o "es"
    [HideInInspector] public string idioma = "en";

    private void Awake()
    {
        if (managerIdioma != null && managerIdioma != this)
        {
            Destroy(gameObject);
            return;
        }
        managerIdioma = this;
        DontDestroyOnLoad(gameObject);

        // Recupera el idioma guardado. Sin nada guardado, inglés
        idioma = CentroDeDatos.CargarInt("idioma") == 1 ? "es" : "en";
    }

    // 0 inglés, 1 español
    public int ObtenerIdioma()
    {
        return idioma == "es" ? 1 : 0;
    }

    public void EstablecerIdioma(int i)
    {
        idioma = i == 1 ? "es" : "en";
        CentroDeDatos.GuardarInt("idioma", i);
    }
}
