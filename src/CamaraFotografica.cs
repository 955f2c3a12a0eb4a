using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CamaraFotografica : Objeto
{
    bool fotografiando;

    public override void accion_general()
    {
        base.accion_general();
    }

    public override void accion_secundaria(bool expulsarHaciaAdelante)
    {
        base.accion_secundaria(expulsarHaciaAdelante);
    }

    public void TomarFotografia()
    {
        if (!fotografiando)
        {
            StartCoroutine(CapturarYCompartir());
        }
    }

    private System.Collections.IEnumerator CapturarYCompartir()
    {
        fotografiando = true;

        // Esperar un frame antes de preparar la captura
        yield return null;

        // Desactivar el canvas antes de tomar la foto
        FindObjectOfType<Canvas>().enabled = false;

        yield return new WaitForEndOfFrame();

        // Capturar la pantalla
        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();

        // Reactivar el canvas
        FindObjectOfType<Canvas>().enabled = true;

        // Guardar la imagen en el almacenamiento persistente
        string filePath = System.IO.Path.Combine(Application.persistentDataPath, "shared img.png");
        byte[] bytes = screenTexture.EncodeToPNG();
        System.IO.File.WriteAllBytes(filePath, bytes);
        System.IO.File.Open(filePath, System.IO.FileMode.Open).Close();

        // Libera la textura para evitar fugas de memoria
        Destroy(screenTexture);

        // Llamar a NativeShare después de guardar el archivo
        new NativeShare()
            .AddFile(filePath)  // Agregar la imagen guardada
            .Share();

        fotografiando = false;
    }
}
