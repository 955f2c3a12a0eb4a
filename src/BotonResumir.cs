/*
 * On press, plays seleccionar_2 once at half volume through the AudioSource on the Camara object,
 * then hides the configuration panel held by UI_Canvas.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BotonResumir : MonoBehaviour, IPointerDownHandler
{
    AudioSource fuente;

    private void Awake()
    {
        fuente = FindObjectOfType<Camara>().GetComponent<AudioSource>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Clip, loop and volume are all overwritten, so whatever that source was playing is
        // replaced.
        fuente.clip = Sonidos.sonidos.seleccionar_2;
        fuente.loop = false;
        fuente.volume = 0.5f;
        fuente.Play();

        UI_Canvas.ui_canvas.cartel_configuracion.SetActive(false);
    }
}
