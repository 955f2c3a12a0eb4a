using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

// Básicamente este script tiene que ver con como va a aparecer la imagen de la botella, gestiona si debe estar activado el objeto de la imagen
// Básicamente lo que hace es chequear si tiene la magen de la botella en la mano o no, desactivando o no la imagen del botón lanzar
public class BotonArrojar : MonoBehaviour, IPointerDownHandler
{
    // La imagen del botón
    private Image boton;

    // La cámara principal de la escena
    private Camara camara_;

    private void Awake()
    {
        // Toma la referencia de la imagen del código
        boton = GetComponent<Image>();

        // Lo mismo de la referencia de la cámara
        camara_ = FindObjectOfType<Camara>();
    }

    /// <summary>
    /// Polled every frame. Hiding the image and turning off raycastTarget together keeps an
    /// invisible button from catching touches.
    /// </summary>
    void Update()
    {
        // Busca si la cartera del jugador contiene el hueso como objeto, que es la botella con alcohol. En caso de haber encontrado, hace que se pueda dar click y ver al objeto
        // E.O.C. el objeto no se ve y no se puede dar click
        if(Cartera.cartera.hueso_en_mano != null)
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

    // Al tocarlo arroja el hueso hacia adelante, como la tecla R
    public void OnPointerDown(PointerEventData eventData)
    {
        Controlador.controlador.soltar_objeto();
    }
}
