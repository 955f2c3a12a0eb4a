/*
 * Runs Objeto's base pick-up first, then shows ObjetosEnMano.martillo in the hand.
 */
using UnityEngine;

public class Martillo : Objeto
{
    public override void accion_general()
    {
        base.accion_general();
        ObjetosEnMano.activar_elemento(ObjetosEnMano.martillo, "E_Martillo");
    }
}
