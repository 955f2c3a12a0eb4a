/*
 * Each time it is enabled, writes the scene's current hour in white and adds a last-hour note when
 * the hour equals EstadoEscena.ULTIMA_HORA.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Hora : MonoBehaviour
{
    private Text texto;

    void Awake()
    {
        texto = GetComponent<Text>();
    }  

    void OnEnable()
    {
        // Language 0 gets the English note and any other value the Spanish one.
        string ultimaHora = EstadoEscena.estadoEscena.ObtenerHora() == EstadoEscena.ULTIMA_HORA ? ManagerIdioma.managerIdioma.ObtenerIdioma() == 0 ? " (last hour)" : " (ultima hora)" : string.Empty;
        
        texto.color = Color.white;
        texto.text = EstadoEscena.estadoEscena.ObtenerHoraEnTexto() + ultimaHora;
    }
}
