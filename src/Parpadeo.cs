/*
 * Runs an eyelid blink at scene start by showing the eyelid overlay and locking movement, then
 * hiding it and unlocking movement after fixed waits. A second sequence replays the eyelid with
 * the "Parpado2" animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Parpadeo : MonoBehaviour
{
    private Jugador jugador;
    private void Awake() {
        // Found in Awake so Parpadeo1 can later re-enable this player's movement.
        jugador = GameObject.FindObjectOfType<Jugador>();
    }
    void Start()
    {
        UI_Canvas.ui_canvas.parpado.SetActive(true);
        UI_Canvas.ui_canvas.estado_ui_de_movimiento(false);
        ActivarParpadeo(1);
    }
    /// <summary>
    /// Only 1 or 2 start a sequence; other values do nothing.
    /// </summary>
    public void ActivarParpadeo(int parpadeo) {
        switch(parpadeo) {
            case 1: StartCoroutine(Parpadeo1());
            break;
            case 2: StartCoroutine(Parpadeo2());
            break;
        }
    }
    IEnumerator Parpadeo1() {
        yield return new WaitForSeconds(5.66670f);
        UI_Canvas.ui_canvas.parpado.SetActive(false);
        yield return new WaitForSeconds(1f);
        UI_Canvas.ui_canvas.estado_ui_de_movimiento(true);
        jugador.movimiento_estado(true);
        // Movement is restored before this object snaps back to its parent's origin.
        transform.localPosition = Vector3.zero;
    }
    IEnumerator Parpadeo2() {
        UI_Canvas.ui_canvas.parpado.SetActive(true);
        UI_Canvas.ui_canvas.parpado.GetComponent<Animator>().Play("Parpado2");
        yield return new WaitForSeconds(5.33333f);
        UI_Canvas.ui_canvas.parpado.SetActive(false);
    }

}
