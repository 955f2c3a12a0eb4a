/*
 * The action plays the grab sound at full volume and deactivates the item.
 */
using UnityEngine;


public class Vestimenta : Elemento
{
    public override void accion_general()
    {
        AudioSource.PlayClipAtPoint(Sonidos.sonidos.agarrar_objeto, transform.position, 1);
        gameObject.SetActive(false);
    }
}
