/*
 * Trigger that asks the scene's Optimizador to activate floor activarPiso each time an object
 * tagged Jugador enters.
 */
using UnityEngine;

public class ColisionOptimizador : MonoBehaviour
{
    public int activarPiso;
    Optimizador optimizador;

    private void Awake()
    {
        optimizador=FindObjectOfType<Optimizador>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Jugador"))
        {
            optimizador.ActivarPiso(activarPiso);
        }
    }
}
