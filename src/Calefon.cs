/*
 * Water heater that offers Romper while a Martillo is held. Acting stops the vapor on child 0 and
 * deactivates the lethal zone on child 1, so child order matters. Nothing is latched, so the
 * prompt keeps showing after use.
 */
using UnityEngine;

public class Calefon : Elemento
{
    ParticleSystem vapor;
    GameObject zona_mortal;

    protected override void Awake()
    {
        base.Awake();
        vapor = transform.GetChild(0).GetComponent<ParticleSystem>();
        zona_mortal = transform.GetChild(1).gameObject;
    }

    private void Update()
    {
        if (Cartera.cartera.contiene<Martillo>())
        {
            asignar_accion(Accion.Romper);
        }
        else
        {
            asignar_accion(Accion.SinAccion);
        }
    }

    public override void accion_general()
    {
        vapor.Stop();
        zona_mortal.SetActive(false);
    }
}
