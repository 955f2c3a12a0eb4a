using UnityEngine;
using TMPro;

// El script "QualityDropdown" gestiona la calidad de la escena en función de la selección de calidad
public class QualityDropdown : MonoBehaviour
{
    // Referencia al TMP Dropdown en el Inspector
    public TMP_Dropdown dropdown;

    void Start()
    {
        // Asegura que la referencia no sea nula
        if (dropdown != null)
        {
            // Agrega un listener al evento onValueChanged
            dropdown.onValueChanged.AddListener(delegate { DropdownValueChanged(dropdown); });
        }
        else
        {
            // Without the dropdown no listener is added, so this component never changes the
            // quality.
            Debug.LogError("TMP_Dropdown reference not set!");
        }
    }

    // Método que se ejecuta cuando cambia el valor del dropdown
    void DropdownValueChanged(TMP_Dropdown change)
    {
        // Obtiene el valor seleccionado
        switch (change.value)
        {
            // The option index is passed straight through as the quality level, so options must be
            // listed in the same order as the project's quality levels.
            case 0: // LOW
                // Establece el nivel de calidad a LOW
                QualitySettings.SetQualityLevel(0);
                break;
            case 1: // MEDIUM
                // Establece el nivel de calidad a MEDIUM
                QualitySettings.SetQualityLevel(1);
                break;
            case 2: // HIGH
                // Establece el nivel de calidad a HIGH
                QualitySettings.SetQualityLevel(2);
                break;
            case 3: // VERY HIGH
                // Establece el nivel de calidad a VERY HIGH
                QualitySettings.SetQualityLevel(3);
                break;
            case 4: // ULTRA
                 // Establece el nivel de calidad a ULTRA
                QualitySettings.SetQualityLevel(4);
                break;
            case 5: // ULTRA CALLE
                 // Establece el nivel de calidad a ULTRA CALLE
                QualitySettings.SetQualityLevel(5);
                break;
            // Option indices above 5 only log a warning and leave the quality level unchanged.
            default:
                // Manejo de caso predeterminado si hay una opción inesperada
                Debug.LogWarning("Selected quality level not handled!");
                break;
        }
    }

}
