/*
 * Keeps a global handle to the last instance that woke and fades its source out at 0.5 volume per
 * second, so a volume of 1 reaches 0 in two seconds.
 */
using System.Collections;
using UnityEngine;

public class Musica : MonoBehaviour
{
    public static Musica musica;

    public AudioSource fuente;

    private void Awake()
    {
        musica = this;
    }

    public void DesvanecerMusica()
    {
        StartCoroutine(Desvanecer());
    }

    private IEnumerator Desvanecer()
    {
        float velocidad = 0.5f;
        while (fuente.volume > 0)
        {
            fuente.volume = fuente.volume - (velocidad*Time.deltaTime);
            yield return null;
        }
    }
}
