/*
 * Quits the application on press; Unity ignores Application.Quit inside the editor.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class BotonSalir : MonoBehaviour, IPointerDownHandler
{

    public void OnPointerDown(PointerEventData eventData)
    {
        Application.Quit();
    }
}
