/*
 * Touch button that drops the held item on press, the same as the R key, through
 * Controlador.soltar_objeto.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DejarCaer : MonoBehaviour,IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        Controlador.controlador.soltar_objeto();
    }
}
