/*
 * Runs Objeto's base pick-up first, then shows ObjetosEnMano.soplete in the hand.
 */
using UnityEngine;

public class Soplete : Objeto
{
    public override void accion_general()
    {
        base.accion_general();
        ObjetosEnMano.activar_elemento(ObjetosEnMano.soplete, "E_Soplete");
    }
}
