using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DatosTests
{
    // Guarda y carga cada tipo bajo una clave; sin archivo, los valores por defecto
    [Fact]
    public void GuardaYCargaCadaTipoYSinArchivoDaLosValoresPorDefecto()
    {
        string carpeta = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(carpeta);
        CentroDeDatos.rutaArchivo = carpeta;

        CentroDeDatos.GuardarInt("entero", 7);
        CentroDeDatos.GuardarFloat("real", 2.5f);
        CentroDeDatos.GuardarString("texto", "hola");
        CentroDeDatos.GuardarArrayInt("lista", new[] { 1, 2, 3 });
        Texture2D[] texturas = { new Texture2D(2, 2, TextureFormat.RGB24, false), new Texture2D(4, 4, TextureFormat.RGB24, false) };
        CentroDeDatos.GuardarTexture2D("texturas", texturas);

        Assert.Equal(7, CentroDeDatos.CargarInt("entero"));
        Assert.Equal(2.5f, CentroDeDatos.CargarFloat("real"));
        Assert.Equal("hola", CentroDeDatos.CargarString("texto"));
        Assert.Equal(new[] { 1, 2, 3 }, CentroDeDatos.CargarArrayInt("lista"));
        // Las texturas se cargan de sus imágenes aunque las guardadas ya no existan, como en otra sesión
        foreach (Texture2D textura in texturas) Object.Destroy(textura);
        Assert.Equal(new[] { 2, 4 }, CentroDeDatos.CargarTexture2D("texturas").Select(textura => textura.width));

        Assert.Equal(0, CentroDeDatos.CargarInt("nada"));
        Assert.Equal(0f, CentroDeDatos.CargarFloat("nada"));
        Assert.Equal(string.Empty, CentroDeDatos.CargarString("nada"));
        Assert.Null(CentroDeDatos.CargarArrayInt("nada"));
    }
}
