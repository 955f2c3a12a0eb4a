/*
 * Holds the HUD's panels and controls behind a static instance set in Awake, so other scripts can
 * reach them without a search. estado_ui_de_movimiento shows or hides the five movement controls
 * together.
 */
using UnityEngine;

public class UI_Canvas : MonoBehaviour
{
    public static UI_Canvas ui_canvas;

    public GameObject sangre;
    public GameObject sangreEstatica;
    public GameObject parpado;
    public GameObject joystick;
    public GameObject agacharse;
    public GameObject disparar;
    public GameObject hora;
    public GameObject game_over;
    public GameObject desvanecer;
    public GameObject pantalla_negra;
    public GameObject dejar_caer;
    public GameObject mano;
    public GameObject configuracion;
    public GameObject cartel_configuracion;
    public GameObject punto;
    public GameObject cartel_fin;

    private void Awake()
    {
        // The last instance to run Awake is the one stored; a read of ui_canvas before any Awake
        // finds null.
        ui_canvas = this;
    }  

    public void estado_ui_de_movimiento(bool estado)
    {
        joystick.SetActive(estado);
        agacharse.SetActive(estado);
        mano.SetActive(estado);
        dejar_caer.SetActive(estado);
        configuracion.SetActive(estado);
    }
}
