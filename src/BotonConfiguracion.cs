/*
 * Plays a click sound and opens the configuration panel when the pointer is pressed on this UI
 * element.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BotonConfiguracion : MonoBehaviour, IPointerDownHandler
{
    private AudioSource fuente;

    private void Awake() {
        // Reuses the AudioSource on the scene's Camara object, so each press replaces that shared
        // source's clip.
        fuente = FindObjectOfType<Camara>().GetComponent<AudioSource>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {   
        // Sonido de click
        fuente.clip = Sonidos.sonidos.seleccionar;
        fuente.loop = false; 
        fuente.volume = 0.5f;
        fuente.Play();

        // Activa el cartel de configuración
        UI_Canvas.ui_canvas.cartel_configuracion.SetActive(true);
    }
}
