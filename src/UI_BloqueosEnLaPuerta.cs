/*
 * Menu label that shows how many door locks the chosen difficulty gives, refreshed every frame in
 * Spanish or English. While it is shown on Facil difficulty, it forces the extra-locks toggle on
 * and makes it non-interactive. It remembers whether the toggle was off, so OnDisable can turn it
 * off again.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_BloqueosEnLaPuerta : MonoBehaviour
{
    private EstadoMenu estadoMenu;
    private Text texto;
    
    private string textoEspañol = "bloqueos en la puerta.";
    private string textoIngles = "locks in the door.";
    private bool checkPendienteDeDesactivacion;

    void Awake()
    {
        estadoMenu = FindObjectOfType<EstadoMenu>();
        texto = GetComponent<Text>();
    }

    void OnEnable()
    {
        ActualizarTexto();

        if(estadoMenu.Dificultad() == (int)Dificultad.Facil)
        {
            // True only when the toggle was off, so OnDisable restores the prior state and leaves
            // a toggle that was already on untouched.
            checkPendienteDeDesactivacion = !estadoMenu.bloqueosAdicionalesCheck.isOn;
            estadoMenu.bloqueosAdicionalesCheck.isOn = true;
            estadoMenu.bloqueosAdicionalesCheck.interactable = false;
        }
        else
        {
            estadoMenu.bloqueosAdicionalesCheck.interactable = true;
        }
    }

    void OnDisable()
    {
        if(checkPendienteDeDesactivacion)
        {
            estadoMenu.bloqueosAdicionalesCheck.isOn = false;
            checkPendienteDeDesactivacion = false;
        }
    }

    void Update()
    {
        ActualizarTexto();
    }

    public void ActualizarTexto()
    {
        // Any language other than "es" gets the English text.
        if(ManagerIdioma.managerIdioma.idioma == "es")
        {
            texto.text = estadoMenu.BloqueosPorDificultad() + " " + textoEspañol;
            texto.fontSize = 22;
        }
        else
        {
            texto.text = estadoMenu.BloqueosPorDificultad() + " " + textoIngles;
            texto.fontSize = 22;
        }
    }
}
