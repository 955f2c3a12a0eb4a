/*
 * Vision trigger for the Psicopata. Each frame, Update asks Psicopata for a raycast toward the
 * player to decide whether the player is visible. While the player is in the trigger and no attack
 * is under way, a seen player is chased, the mesh collider is swapped for the capsule collider,
 * and a player within 2 units is attacked. Leaving the trigger restores the mesh collider. en_zona
 * keeps the chase going while the player is in the trigger but out of sight.
 */
using UnityEngine;

public class VistaPsicopata : MonoBehaviour
{
    private Psicopata psicopata;
    private Jugador jugador;
    [HideInInspector]
    public MeshCollider mesh_collider;
    [HideInInspector]
    public CapsuleCollider capsule_collider;
    [HideInInspector]
    public bool en_zona;
    [HideInInspector]
    public bool hacer_ojos_ciegos;
    private Agitacion agitacion;
    [HideInInspector]
    public bool loVe;

    private float escala_x_inicial = 1.35f;
    private float escala_x_final = 0.6f;
    
    void Awake()
    {
        psicopata = FindObjectOfType<Psicopata>();
        jugador = FindObjectOfType<Jugador>();
        mesh_collider = GetComponent<MeshCollider>();
        capsule_collider = GetComponent<CapsuleCollider>();
        agitacion = FindObjectOfType<Agitacion>();
    }

    void OnTriggerStay(Collider other) 
    {
        // Runs every physics step while the player overlaps the trigger; nothing is done during an
        // attack.
        if(other.gameObject.CompareTag("Jugador") && !psicopata.atacando)
        {
            perseguir_al_jugador();
            atacar_si_esta_cerca();
        }
    }
    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.CompareTag("Jugador"))
        {
            en_zona = false;
            mesh_collider.enabled = true;
            capsule_collider.enabled = false;
        }
    }
    
    private void perseguir()
    {
        psicopata.actualizar_destino(jugador.posicion_para_la_persecucion(), Psicopata.PersiguiendoA.Jugador);
        psicopata.activar_estado(psicopata.EstadoPersecucion);
    }

    private void atacar_si_esta_cerca()
    {
        if (Vector3.Distance(psicopata.transform.position, jugador.transform.position) < 2 && !hacer_ojos_ciegos)
        {
            psicopata.atacar();
        }
    }

    void Update()
    {    
        loVe = lo_ve(); 
        // Agitation is switched off only when the player is neither seen nor in the zone; this
        // class never switches it on.
        if(!loVe && !en_zona) psicopata.agitacion.activada = false;
    }

    private void perseguir_al_jugador()//SOLO ES PARA PERSECUCION
    {
        // In modoFantasma no chase starts, and en_zona and both colliders keep their state.
        if(EstadoJuego.estadoJuego.modoFantasma) return;
        
        if(loVe)
        {
            // With hacer_ojos_ciegos set, a seen player is not chased and en_zona is cleared, but
            // the colliders still swap.
            if (hacer_ojos_ciegos)
            {
                en_zona = false;
            }
            else
            {
                perseguir();
                en_zona = true;
            }
            mesh_collider.enabled = false;
            capsule_collider.enabled = true;
        }
        else if(en_zona)
        {
            if(hacer_ojos_ciegos)
            {
                en_zona = false;
                return;
            }

            perseguir();
        }
    }

    private bool lo_ve()
    {
        RaycastHit hit = psicopata.raycast_hit(
            jugador.transform.position,
            LayerMask.GetMask
            (
                "Estatico",
                "EstaticoLigeroAlSonido",
                "Jugador",
                "Elemento",
                "ElementoConColision",
                "PisoAgente",
                "Techo"
            )
        );

        // The first thing hit must carry the Jugador tag; any other listed layer in between blocks
        // the sight.
        return hit.collider && hit.transform.gameObject.CompareTag("Jugador");
    }

    /// <summary>
    /// Changes only the local x scale, to 1.35 when widening and 0.6 when narrowing, and keeps y
    /// and z.
    /// </summary>
    public void ajustar_escala_de_vision(bool agrandar)
    {
        if (agrandar)
        {
            transform.localScale = new Vector3(escala_x_inicial, transform.localScale.y, transform.localScale.z);
        }
        else
        {
            transform.localScale = new Vector3(escala_x_final, transform.localScale.y, transform.localScale.z);
        }
    }
}
