/*
 * On press, plays selection sound 1 at half volume through the EstadoMenu found in Awake, then
 * calls ActivarOpciones(0.2f).
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class BotonOpciones : MonoBehaviour, IPointerDownHandler
{
    EstadoMenu estadoMenu;

    private void Awake()
    {
        estadoMenu = FindObjectOfType<EstadoMenu>();
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        estadoMenu.reproducir_sonido_seleccionar(1, 0.5f);
        estadoMenu.ActivarOpciones(0.2f);

    }
}
