/*
 * A lock opened with the LlaveRoja from Cartera. The action plays the parent Animator's "Abrir"
 * state and a padlock sound, then counts one unlock on PuertaFinal.
 */
using UnityEngine;

public class TrabaLlaveRoja : Elemento
{
    private Animator animator;
    private bool abierto;
    protected override void Awake()
    {
        base.Awake();
        animator = GetComponentInParent<Animator>();
    }
    void Update()
    {
        if (Cartera.cartera.contiene<LlaveRoja>() && !abierto)
        {
            asignar_accion(Accion.Agarrar);
        }
        else
        {
            asignar_accion(Accion.SinAccion);
        }
    }

    public override void accion_general()
    {
        // abierto stops a repeated call from counting this lock twice.
        if (!abierto)
        {
            animator.Play("Abrir");
            abierto = true;
            AudioSource.PlayClipAtPoint(Sonidos.sonidos.desbloquear_candado, transform.position, 0.35f);
            PuertaFinal.puertaFinal.trabas_desbloqueadas++;
        }
    }
}
