/*
 * On pointer down, calls selector_de_dificultad_desplegado on the EstadoMenu found in Awake.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UI_SonidoAlClickear : MonoBehaviour, IPointerDownHandler
{
    private EstadoMenu estadoMenu;

    private void Awake()
    {
        estadoMenu = FindObjectOfType<EstadoMenu>();
    }   

    public void OnPointerDown(PointerEventData eventData)
    {
        estadoMenu.selector_de_dificultad_desplegado();
    }
}
