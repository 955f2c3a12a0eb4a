using UnityEngine;

// Script que facilita la activacion de un objeto segun el idioma seleccionado en el juego
public class ActivacionPorIdioma : MonoBehaviour
{
    // Enumerador del idioma al cual se activará el objeto
    public enum Idioma{Ingles, Español};

    // Idioma del objeto a controlar seleccionado desde el editor
    public Idioma idioma;

    // Objetivo a controlar
    private GameObject objetivo; 
  
    
    /// <summary>
    /// The first child is the controlled object; Start throws if this object has no children.
    /// </summary>
    private void Start() {
        // El objeto a controlar tiene que ser el hijo del objeto que posee este componente
        objetivo = this.transform.GetChild(0).gameObject;
    }

    // Es llamado en cada cuadro de la sesión
    private void Update() {
        // Polled every frame so the child follows language changes made anywhere; the enum order
        // must match ManagerIdioma's indices.
        if(ManagerIdioma.managerIdioma.ObtenerIdioma() == (int)idioma)
        {
            // Verifica que tenga que estar activo
            if(!objetivo.activeSelf)
            {
                // Lo activa
                objetivo.SetActive(true);
            }
        }
        else
        {
            // Verifica que tenga que estar desactivo
            if(objetivo.activeSelf)
            {
                // Lo desactiva
                objetivo.SetActive(false);
            }
        }
    }
}
