/*
 * Every frame, keeps only the difficulty frame whose index EstadoMenu.Dificultad returns active.
 */
using UnityEngine;

public class UI_Cuadro : MonoBehaviour
{
    private EstadoMenu estadoMenu;
    public GameObject[] cuadrosDificultad;

    void Awake()
    {
        estadoMenu = FindObjectOfType<EstadoMenu>();
    }

    void Update()
    {
        // The difficulty value is used directly as an index, so the array needs an entry for every
        // difficulty value.
        if (!cuadrosDificultad[estadoMenu.Dificultad()].activeSelf)
        {
            DesactivarCuadros();
            cuadrosDificultad[estadoMenu.Dificultad()].SetActive(true);
        }
    }

    private void DesactivarCuadros()
    {
        for (int i = 0; i < cuadrosDificultad.Length; i++)
        {
            if (cuadrosDificultad[i].activeSelf) cuadrosDificultad[i].SetActive(false);
        }
    }
}
