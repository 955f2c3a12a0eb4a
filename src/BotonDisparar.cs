using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/* Un script que sirve de para interactuar por clicks el botón de disparar. En realidad, llama la función disparar del jugador, para que el arma en mano lance lo que tiene... 
1. Igual desactiva el botón por defecto, si no está en mano el elemento */
public class BotonDisparar : MonoBehaviour, IPointerDownHandler
{
    // La imagen en relación a este botón por donde puedo dar click
    private Image boton;

    private void Awake()
    {
        // Asigna la imagen del objeto
        boton = GetComponent<Image>();
    }

    /// <summary>
    /// Shown only while a loaded weapon is held, and the press handler relies on that to find
    /// arma_en_mano set.
    /// </summary>
    void Update()
    {
        // Chequea si el jugador tiene el arma
        if(Cartera.cartera.arma_en_mano != null && Cartera.cartera.arma_en_mano.cargada)
        {
            boton.enabled = true; // Hace que su imagen, sea visible
            boton.raycastTarget = true; // Hace que se pueda dar click sobre el objeto imagen
        }
        else
        {
            boton.enabled = false; 
            boton.raycastTarget = false;
        }
    }

    // Al darle click
    public void OnPointerDown(PointerEventData eventData) {Cartera.cartera.arma_en_mano.disparar();}
}
