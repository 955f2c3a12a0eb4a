/*
 * Fuse box that offers Cortar only while a Pinza is held, the sibling Inestable has fallen and it
 * is not yet cut. Cutting plays Cortar on the parent animator, calls Cortar1 on the
 * TrabaElectricidad, plays a sound and latches cortado.
 */
using UnityEngine;

public class CajaDeFusibles : Elemento
{
    TrabaElectricidad visor;
    Animator animator;
    bool cortado;
    Inestable inestable;

    protected override void Awake()
    {
        base.Awake();
        visor = FindObjectOfType<TrabaElectricidad>();
        animator = GetComponentInParent<Animator>();
        // Inestable is searched under this object's parent, so it must sit in the same branch of
        // the hierarchy.
        inestable = transform.parent.GetComponentInChildren<Inestable>();

    }

    private void Update()
    {
        // Re-evaluated every frame, so the prompt appears once all three conditions hold and stays
        // off after the cut.
        if (Cartera.cartera.contiene<Pinza>()&&inestable.caido&&!cortado)
        {
            asignar_accion(Accion.Cortar);
        }
        else
        {
            asignar_accion(Accion.SinAccion);
        }
    }
    public override void accion_general()
    {
        if (!cortado)
        {
            animator.Play("Cortar");
            visor.Cortar1();
            AudioSource.PlayClipAtPoint(Sonidos.sonidos.cortar, transform.position, 0.3f);
            cortado = true;
        }
    }
}
