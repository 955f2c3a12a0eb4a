/*
 * A fuse-box lock whose renderer has three material slots: slot 0 for the box, slots 1 and 2 red
 * until their stage turns them green. The Cortar action, offered while Cartera holds a Pinza, runs
 * Cortar2, which swaps the intact cables for cut ones; Cortar1 is public and only turns slot 1
 * green. One unlock is counted on PuertaFinal when both stages are done, in either order.
 */
using UnityEngine;

public class TrabaElectricidad : Elemento
{
    public GameObject cable_1;
    public GameObject cable_2;
    public GameObject cable_cortado_1;
    public GameObject cable_cortado_2;
    public GameObject caja;

    private MeshRenderer rd;

    public Material caja_de_fusibles;
    public Material rojo;
    public Material verde;
    private bool cortado_1;
    private bool cortado_2;
    private bool cortado;

    protected override void Awake()
    {
        base.Awake();
        rd = GetComponent<MeshRenderer>();
    }

    protected override void Start()
    {
        base.Start();
        cable_1.SetActive(true);
        cable_2.SetActive(true);
        cable_cortado_1.SetActive(false);
        cable_cortado_2.SetActive(false);

        // The renderer needs at least three material slots, because Cortar1 and Cortar2 read
        // indexes 0 to 2.
        rd.materials = new Material[] { caja_de_fusibles, rojo, rojo };
    }
    void Update()
    {
        if(Cartera.cartera.contiene<Pinza>() && !cortado)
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
            Cortar2();
            cortado = true;
        }  
    }

    public void Cortar1()
    {
        if (!cortado_1)
        {
            // Materials are changed by assigning a whole new array that carries over the other two
            // slots.
            rd.materials = new Material[] { rd.materials[0], verde, rd.materials[2] };
            cortado_1 = true;
            // The counter rises only in whichever of Cortar1 or Cortar2 completes second, so each
            // box adds one unlock.
            if(cortado_1 && cortado_2) PuertaFinal.puertaFinal.trabas_desbloqueadas++;
        }
    }
    public void Cortar2()
    {
        if (!cortado_2)
        {
            cable_1.SetActive(false);
            cable_2.SetActive(false);
            cable_cortado_1.SetActive(true);
            cable_cortado_2.SetActive(true);
            rd.materials = new Material[] { rd.materials[0], rd.materials[1], verde };
            cortado_2 = true;
            AudioSource.PlayClipAtPoint(Sonidos.sonidos.cortar, transform.position, 0.3f);
            if (cortado_1 && cortado_2) PuertaFinal.puertaFinal.trabas_desbloqueadas++;
        }
    }
    
}
