/*
 * Light pickup: Start sets liviano, and pickup runs the base Objeto behaviour, then shows the
 * in-hand code model under E_Codigo.
 */
using UnityEngine;

public class Codigo : Objeto
{
    protected override void Start()
    {
        base.Start();
        liviano = true;
    }

    public override void accion_general()
    {
        base.accion_general();
        ObjetosEnMano.activar_elemento(ObjetosEnMano.codigo, "E_Codigo");
    }

    public override void accion_secundaria(bool expulsarHaciaAdelante)
    {
        base.accion_secundaria(expulsarHaciaAdelante);
    }
}
