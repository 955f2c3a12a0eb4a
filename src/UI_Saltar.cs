/*
 * On pointer down, starts Saltar as a coroutine on the Exterior found in Awake, so the coroutine
 * belongs to that object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UI_Saltar : MonoBehaviour,IPointerDownHandler
{
    private Exterior exterior;

    private void Awake()
    {
        exterior = FindObjectOfType<Exterior>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        exterior.StartCoroutine(exterior.Saltar());
    }
}
