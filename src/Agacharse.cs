using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

// Este script sirve para que el jugador de la sensación de que agacharse es presionar un botón cuando en verdad solo desactiva o activa una correa
// Gestiona el sprite del botón de agacharse
public class Agacharse : MonoBehaviour, IPointerDownHandler
{
    // Hay dos sprites disponibles
    public Sprite[] iconos;

    /// <summary>
    /// iconos[0] is shown while agacharse reports crouched and iconos[1] otherwise, so the array
    /// needs two entries.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        // Llama la función agacharse del jugador y almacena la respuesta
        bool agachado = Controlador.controlador.agacharse(false);

        // La en base a la respuesta previa, asigna la imagen del botón
        Controlador.controlador.imagenSuperiorIzquierda.sprite = agachado ? iconos[0] : iconos[1];
    }
}
