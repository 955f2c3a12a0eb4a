using UnityEngine;

// Tapa suelta junto a la caja de fusibles. Al tocarla se cae y deja la caja a la vista
public class Inestable : Elemento
{
    private Rigidbody rb;

    [HideInInspector] public bool caido;

    protected override void Awake()
    {
        base.Awake();
        rb = GetComponent<Rigidbody>();
    }

    public override void accion_general()
    {
        rb.isKinematic = false;
        rb.useGravity = true;
        caido = true;
        asignar_accion(Accion.SinAccion);
    }
}
