/*
 * Safe that is targetable only while a Codigo is held, the linked Espejo is broken and the safe is
 * still shut. Otherwise Update disables its collider each frame. Opening sets abierta, plays Abrir
 * on the parent animator, turns the collider off and plays a metal door sound.
 */
using UnityEngine;

public class CajaFuerte : Elemento
{
    public Espejo espejo;
    Animator animator;
    Collider coll;
    [HideInInspector] public bool abierta;

    protected override void Awake()
    {
        base.Awake();
        animator = GetComponentInParent<Animator>();
        coll = GetComponent<Collider>();
    }

    private void Update()
    {
        if (Cartera.cartera.contiene<Codigo>() && espejo.ya_esta_roto && !abierta)
        {
            coll.enabled = true;
            asignar_accion(Accion.Agarrar);
        }
        else
        {
            coll.enabled = false;
            asignar_accion(Accion.SinAccion);
        }
    }

    public override void accion_general()
    {
        // Only the mirror is tested here; the Codigo requirement is enforced by the collider being
        // off, not by this method.
        if (espejo.ya_esta_roto)
        {
            abierta = true;
            animator.Play("Abrir");
            coll.enabled = false;
            AudioSource.PlayClipAtPoint(Sonidos.sonidos.abrir_puerta_de_metal, transform.position, 0.2f);
        }
    }
}
