using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps targetObject's active state equal to the toggle; both references must be assigned, or
/// Start throws.
/// </summary>
public class ToggleObjectActivation : MonoBehaviour
{
    public GameObject targetObject; // Objeto que se activará o desactivará
    public Toggle toggle; // Referencia al componente Toggle

    // Start is called before the first frame update
    void Start()
    {
        // Agrega un listener al evento onValueChanged del botón Toggle
        toggle.onValueChanged.AddListener(delegate {
            // Setting isOn below can fire this listener; it then reapplies the state the object
            // already has.
            ToggleValueChanged();
        });

        // Sincroniza el estado inicial del botón Toggle con la posición de la imagen
        toggle.isOn = targetObject.activeSelf;
    }

    // Método que se llama cuando se cambia el estado del botón Toggle
    private void ToggleValueChanged()
    {
        // Activa o desactiva la imagen basándose en el estado del botón Toggle
        targetObject.SetActive(toggle.isOn);
    }
}
