/*
 * A pull handle that opens a drawer, door or passage once. It starts with the grab action, and the
 * first action plays the "Abrir" animation and a sound chosen by its type. It then removes its own
 * action and gives the grab action to the item kept as its first child, which stays ungrabbable
 * until then.
 */
using UnityEngine;


public class Tirador : Elemento
{
    public enum Tipo { Cajon, Puerta, Pasadiso, Otro }
    public Tipo tipo;

    private Animator animator;
    

    private bool esta_abierto;

    private Elemento objeto_guardado;

    protected override void Awake()
    {
        base.Awake();
        animator = GetComponent<Animator>();
        // Falls back to a parent's Animator when the handle object has none of its own.
        if (animator == null)
        {
            animator = GetComponentInParent<Animator>();
        }
    }

    protected override void Start()
    {
        base.Start();
        asignar_accion(Accion.Agarrar);

        // The first child, if any, is taken as the stored item, so that child is expected to carry
        // an Elemento component.
        if (transform.childCount > 0)
        {
            objeto_guardado = transform.GetChild(0).GetComponent<Elemento>();
            objeto_guardado.asignar_accion(Accion.SinAccion);
        }
    }
    public override void accion_general()
    {
        if (!esta_abierto)
        {
            abrir();
        }
    }

    private void abrir()
    {
        if(objeto_guardado != null)
        {
            objeto_guardado.asignar_accion(Accion.Agarrar);
        }

        animator.Play("Abrir");
        esta_abierto = true;
        // Clearing its own action leaves the handle with nothing to offer after one use, in step
        // with the esta_abierto guard.
        asignar_accion(Accion.SinAccion);

        switch (tipo)
        {
            case Tipo.Puerta:
                // Picks a door clip at random; the integer Random.Range excludes its upper bound,
                // so every index is valid. Type Otro matches no case and plays no sound.
                AudioSource.PlayClipAtPoint(Sonidos.sonidos.abrir_puerta_pequeña[Random.Range(0, Sonidos.sonidos.abrir_puerta_pequeña.Length)], transform.position, 0.4f);
                break;

            case Tipo.Cajon:
                AudioSource.PlayClipAtPoint(Sonidos.sonidos.abrir_cajon, transform.position, 0.5f);
                break;

            case Tipo.Pasadiso:
                AudioSource.PlayClipAtPoint(Sonidos.sonidos.arrastrar_mueble, transform.position, 0.15f);
                break;
        }
    }

}
