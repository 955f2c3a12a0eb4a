/*
 * Shows only one floor's geometry at a time by turning MeshRenderers on or off. Start walks each
 * floor's root objects and their descendants, then collects the MeshRenderer on each object found.
 * It hides all three floors and shows floor 1. After that, ActivarPiso switches floors. Only
 * renderers are toggled, so objects, scripts and colliders on hidden floors keep running.
 */
using System.Collections.Generic;
using UnityEngine;

public class Optimizador : MonoBehaviour
{
    public GameObject[] objetosPiso1;
    public GameObject[] objetosPiso2;
    public GameObject[] objetosPiso3;

    private List<GameObject> objetosTotalesPiso1 = new();
    private List<GameObject> objetosTotalesPiso2 = new();
    private List<GameObject> objetosTotalesPiso3 = new();

    private List<MeshRenderer> mallasPiso1 = new();
    private List<MeshRenderer> mallasPiso2 = new();
    private List<MeshRenderer> mallasPiso3 = new();

    /// <summary>
    /// Starts at 0, so the first ActivarPiso(1) in Start is not skipped by the same-floor check.
    /// </summary>
    private int pisoActivado;

    void Start()
    {
        ExtraerHijosEnUnaLista(objetosPiso1, objetosTotalesPiso1);
        ExtraerHijosEnUnaLista(objetosPiso2, objetosTotalesPiso2);
        ExtraerHijosEnUnaLista(objetosPiso3, objetosTotalesPiso3);

        ExtraerMeshRendererEnUnaLista(objetosTotalesPiso1, mallasPiso1);
        ExtraerMeshRendererEnUnaLista(objetosTotalesPiso2, mallasPiso2);
        ExtraerMeshRendererEnUnaLista(objetosTotalesPiso3, mallasPiso3);

        // Everything is hidden first, so ActivarPiso leaves only floor 1 visible.
        DesactivarMeshRenderer(new List<MeshRenderer>[] { mallasPiso1, mallasPiso2, mallasPiso3 });

        ActivarPiso(1);
    }

    public void ActivarPiso(int piso)
    {
        switch (piso)
        {
            case 1:
                // Calling with the floor already shown does nothing; for example, after
                // ActivarPiso(2), a second ActivarPiso(2) leaves the renderers untouched.
                if (pisoActivado != piso)
                {
                    DesactivarMeshRenderer(new List<MeshRenderer>[] { mallasPiso2, mallasPiso3 });
                    ActivarMeshRenderer(mallasPiso1);
                }
                break;
            case 2:
                if (pisoActivado != piso)
                {
                    DesactivarMeshRenderer(new List<MeshRenderer>[] { mallasPiso1, mallasPiso3 });
                    ActivarMeshRenderer(mallasPiso2);
                }
                break;
            case 3:
                if (pisoActivado != piso)
                {
                    DesactivarMeshRenderer(new List<MeshRenderer>[] { mallasPiso1, mallasPiso2 });
                    ActivarMeshRenderer(mallasPiso3);
                }
                break;
        }
        // Recorded even for numbers outside 1 to 3. These change no renderers, but a later call
        // for the real floor then passes the check.
        pisoActivado = piso;
    }

    private void ActivarMeshRenderer(List<MeshRenderer> lista)
    {
        for (int i = 0; i < lista.Count; i++)
        {
            lista[i].enabled = true;
        }
    }

    private void DesactivarMeshRenderer(List<MeshRenderer>[] listas)
    {
        for (int i = 0; i < listas.Length; i++)
        {
            for (int j = 0; j < listas[i].Count; j++)
            {
                listas[i][j].enabled = false;
            }
        }
    }

    private void ExtraerMeshRendererEnUnaLista(List<GameObject> objetos, List<MeshRenderer> lista)
    {
        for (int i = 0; i < objetos.Count; i++)
        {
            // Only a MeshRenderer on the object itself counts; objects without one are skipped.
            MeshRenderer malla = objetos[i].GetComponent<MeshRenderer>();

            if (malla != null)
            {
                lista.Add(malla);
            }
        }
    }

    private void ExtraerHijosEnUnaLista(GameObject[] objetos, List<GameObject> lista)
    {
        for (int i = 0; i < objetos.Length; i++)
        {
            ExtraerHijosEnUnaLista(objetos[i], lista);
        }
    }

    /// <summary>
    /// Adds the object, then recurses into each child to cover the whole subtree.
    /// </summary>
    private void ExtraerHijosEnUnaLista(GameObject objeto, List<GameObject> lista)
    {
        lista.Add(objeto);
        for (int i = 0; i < objeto.transform.childCount; i++)
        {
            lista.Add(objeto.transform.GetChild(i).gameObject);

            ExtraerHijosEnUnaLista(objeto.transform.GetChild(i).gameObject, lista);
        }
    }
}
