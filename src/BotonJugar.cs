/*
 * Handles presses on the two main-menu buttons through EstadoMenu, found once in Awake. An Inicial
 * button plays selection sound 1, gives itself a short nudge and calls ActivarCarpeta(0.2f). A
 * Carpeta button plays selection sound 2 and calls Jugar.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using TMPro;


public class BotonJugar : MonoBehaviour, IPointerDownHandler
{
    public Tipo tipo;
    EstadoMenu estadoMenu;
    Coroutine animacion;
    RectTransform rectTransform;
    Vector3 origen;


    private void Awake()
    {
        estadoMenu = FindObjectOfType<EstadoMenu>();
        rectTransform = GetComponent<RectTransform>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        switch (tipo)
        {
            case Tipo.Inicial:
                estadoMenu.reproducir_sonido_seleccionar(1, 0.5f);
                EjecutarAnimacion();
                estadoMenu.ActivarCarpeta(0.2f);
                break;
            case Tipo.Carpeta:
                estadoMenu.reproducir_sonido_seleccionar(2, 0.5f);
                estadoMenu.Jugar();
                break;
        }
    }

    void EjecutarAnimacion()
    {
        // If a nudge is still running, it is stopped and the button is first put back at origen.
        // Without this, the new coroutine would record the displaced spot as its origin, and quick
        // presses would drift the button 10, 5 further each time.
        if (animacion != null)
        {
            StopCoroutine(animacion);
            rectTransform.position = origen; // vuelve a su lugar antes de desplazarse de nuevo
        }
        animacion = StartCoroutine(Animacion());
    }

    IEnumerator Animacion()
    {
        float posX = rectTransform.position.x;
        float posY = rectTransform.position.y;
        // Saved before moving so EjecutarAnimacion can restore it if this coroutine is cut short;
        // z is forced to 0.
        origen = new Vector3(posX, posY, 0);

        // Example: a button at (100, 200) jumps to (110, 205) for 0.1 s, then returns to (100,
        // 200).
        rectTransform.position = new Vector3(rectTransform.position.x + 10f, rectTransform.position.y + 5f, 0);
        yield return new WaitForSeconds(0.1f);
        rectTransform.position = new Vector3(posX, posY, 0);
    }

    public enum Tipo
    {
        Inicial, Carpeta
    }
}
