using UnityEngine;

public class Copiar : MonoBehaviour
{
    public Transform objetivo;
    public float suavidad_rotacion = 10f;  // Ajusta esta variable para controlar la suavidad de la rotación

    public bool copiar_posicion;
    public bool copiar_rotacion;

    void Start()
    {
        transform.parent = null;
    }

    void LateUpdate()
    {
        if (copiar_posicion)
        {
            // Copia la posición
            transform.position = objetivo.position;
        }

        if (copiar_rotacion)
        {
            // Suaviza la rotación usando Slerp
            transform.rotation = Quaternion.Slerp(transform.rotation, objetivo.rotation, suavidad_rotacion * Time.deltaTime);
        }
    }
}
