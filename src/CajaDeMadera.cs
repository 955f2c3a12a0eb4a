/*
 * Wooden crate that can be picked up only while its Baul is open and it has not been placed.
 * Pickup runs the base Objeto behaviour and shows the in-hand crate model under E_Caja. Other
 * methods are public steps for outside code. colocar marks it placed and turns off its own
 * collider, trigger switches the piece colliders, inmovilizar freezes its body, and explotar drops
 * its pieces to gravity with a breaking sound.
 */
using UnityEngine;

public class CajaDeMadera : Objeto
{
    public Rigidbody[] trozos;
    public BoxCollider[] box_colliders;
    BoxCollider colider;
    Rigidbody body;
    public Baul baul;
    bool colocada;

    protected override void Awake()
    {
        base.Awake();
        body = GetComponent<Rigidbody>();
        colider = GetComponent<BoxCollider>();
    }

    public void colocar()
    {
        colocada = true;
        colider.enabled = false;
    }

    public void explotar()
    {
        // Each piece becomes non-kinematic with gravity so physics scatters it; the crate's own
        // body is left untouched.
        for (int x = 0; x < trozos.Length; x++)
        {
            trozos[x].isKinematic = false;
            trozos[x].useGravity = true;
        }
        AudioSource.PlayClipAtPoint(Sonidos.sonidos.caja_rompiendose, transform.position, 0.15f);

    }

    private void Update()
    {
        if (baul.abierto && !colocada)
        {
            asignar_accion(Accion.Agarrar);
        }
        else
        {
            asignar_accion(Accion.SinAccion);
        }
    }

    /// <summary>
    /// Sets isTrigger to estado on every piece collider, letting the pieces either pass through
    /// things or collide.
    /// </summary>
    public void trigger(bool estado)
    {
        for (int x = 0; x < box_colliders.Length; x++)
        {
            box_colliders[x].isTrigger = estado;
        }
    }

    public void inmovilizar()
    {
        body.isKinematic = true;
        body.useGravity = false;
    }

    public override void accion_general()
    {
        // Checks the open Baul again here, independently of the prompt Update sets; a closed Baul
        // makes the action do nothing.
        if (baul.abierto)
        {
            base.accion_general();
            ObjetosEnMano.activar_elemento(ObjetosEnMano.caja_de_madera, "E_Caja");
        }
    }

    public override void accion_secundaria(bool expulsarHaciaAdelante)
    {
        base.accion_secundaria(expulsarHaciaAdelante);
    }
}
