using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

// Este script gestiona el comportamiento del botón de idioma
public class BotonIdioma : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// The enum order must match ManagerIdioma's indices: Ingles 0, Español 1.
    /// </summary>
    public enum Idioma{Ingles, Español};

    // Referencia al estado de este objeto
    private EstadoMenu estadoMenu;

    // Idioma al cual pertenece el botón
    public Idioma idioma;

    // Icono que indica que el botón está activado
    public GameObject checkOn;

    // Icono que indica que el botón está desactivado
    public GameObject checkOff;

    // Referencia del botón de idioma contrario
    public BotonIdioma botonContrario;

    private void Awake()
    {
        estadoMenu = FindObjectOfType<EstadoMenu>();
    }

    // Cuando el objeto sea activado
    private void OnEnable() {
        // Si el idioma elegido es el que tiene este objeto, activa el objeto y desactiva el botón contrario
        if(ManagerIdioma.managerIdioma.ObtenerIdioma() == (int)idioma) { this.ActivarBoton(); botonContrario.DesactivarBoton(); }
    }

    /// <summary>
    /// The language is saved before moving to the difficulty selector, so that screen appears in
    /// the chosen language.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        // Establece el idioma según corresponda
        ManagerIdioma.managerIdioma.EstablecerIdioma((int)idioma);

        // Activa el botón y desactiva el contrario
        this.ActivarBoton();
        botonContrario.DesactivarBoton();

        // Al elegir el idioma se sale de la pestaña "idioma" hacia la dificultad. Pero esta vez con los textos entendidos por el jugador
        estadoMenu.selector_de_dificultad_desplegado();
    }

    // Activa la mira necesaria del botón para que vea que está activado
    private void ActivarBoton()
    {
        // botonContrario must be the other language's button, so exactly one check shows as on.
        checkOn.SetActive(true);
        checkOff.SetActive(false);
    }

    // Desactiva la mira necesaria del botón para que vea que está desactivado
    public void DesactivarBoton()
    {
        checkOff.SetActive(true);
        checkOn.SetActive(false);
    }
}
