using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Este script se usa para informar al jugador, mediante un cartel en el mapa, que tiene tantos segundos para salir del lugar 
// Muestra y esconde el cartel cuando corresponde
public class AvisoPsicopataDespierte : MonoBehaviour
{
    // Cartel del aviso
    public UnityEngine.UI.Text texto;

    // Fuente de audio para reproducir la alarma sonora de que el enemigo se levanta, lo que significa que hay todavía X segundos hasta que se escape
    private AudioSource fuente;

    // Referencia del manager que sigue el estado del enemigo
    private Psicopata psicopata;

    // Asigna los valores por defecto
    private void Awake() {
        this.psicopata = FindObjectOfType<Psicopata>();
    }

    // Llamado externo para activar el avisador
    public void Activar()
    {
        // Activa el gameobject
        this.texto.gameObject.SetActive(true);

        // Transparenta el cartel
        this.texto.color = new Color(0, 0, 0, 0);

        // El cartel depende del idioma
        switch(ManagerIdioma.managerIdioma != null ? ManagerIdioma.managerIdioma.ObtenerIdioma() : 0)
        {
            // Language indices other than 0 and 1 leave the previous text in place.
            case 0: // Inglés
                this.texto.text = "You have " + this.psicopata.tiempoDormir + " seconds until the enemy wakes up";
            break;
            case 1: // Español
                this.texto.text = "Tienes " + this.psicopata.tiempoDormir + " segundos antes que el psicópata despierte";
                break;
        }

        // Comienza a mostrar y desaparecer el cartel
        StartCoroutine(Desaparecer());
    }

    // Rutina para mostrar y sacar el cartel
    private IEnumerator Desaparecer() 
    {
        // Un pequeño tiempo en espera ante la llamada del método
        yield return new WaitForSeconds(2.0f);

        // Aclara el cartel
        this.texto.color = Color.white;

        // Espera varios segundos sin cambiar de valor
        yield return new WaitForSeconds(4.0f);

        // Rutina para desaparecer
        while(this.texto.color.a > 0.1f)
        {
            // At 60 fps alpha shrinks by about 5% a frame, so it falls from 1 to 0.1 in about 45
            // frames. The text then hides after 2 s of waiting, 4 s fully shown and under a second
            // of fading.
            this.texto.color = Color.Lerp(this.texto.color, new Color(1f, 1f, 1f, 0f), 3f * Time.deltaTime);
            yield return null;
        }

        // Finalmente desactiva el cartel
        this.texto.gameObject.SetActive(false);
    }
}
