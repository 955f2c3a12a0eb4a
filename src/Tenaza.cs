/*
 * Runs Objeto's base pick-up first, then shows ObjetosEnMano.tenaza in the hand.
 */
using UnityEngine;

public class Tenaza : Objeto
{
    public override void accion_general()
    {
        base.accion_general();
        ObjetosEnMano.activar_elemento(ObjetosEnMano.tenaza, "E_Tenaza");
    }
}
