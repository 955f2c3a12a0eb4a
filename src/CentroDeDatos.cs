using UnityEngine;

using System.IO;
using System;
using System.Linq;

public static class CentroDeDatos 
{
    public static string rutaArchivo = Application.persistentDataPath;

     public static int datosInt;               // datos para guardar
     public static float datosFloat;           // datos para guardar
     public static string datosString;         // Datos para guardar
     public static int[] datosArrayInt;        //dato para guardar
     public static Texture2D[] datosTexture2D; // Datos para guardar

    public static void GuardarInt(string key, int valor)
    {
        datosInt = valor;     //se actualiza el dato
        GuardarDatos("Int", key);
    }
     public static int CargarInt(string key)
    {
        CargarDatos("Int", key);  //el dato ahora contiene lo cargado
        return datosInt;       //retorna el dato cargado
    }


    public static void GuardarFloat(string key, float valor)
    {
        datosFloat = valor;     //se actualiza el dato
        GuardarDatos("Float", key);
    }
     public static float CargarFloat(string key)
    {
        CargarDatos("Float", key);  //el dato ahora contiene lo cargado
        return datosFloat;       //retorna el dato cargado
    }

    public static void GuardarString(string key, string valor)
    {
        datosString = valor;     //se actualiza el dato
        GuardarDatos("String", key);
    }
     public static string CargarString(string key)
    {
        CargarDatos("String", key);  //el dato ahora contiene lo cargado
        return datosString;       //retorna el dato cargado
    }

    public static void GuardarArrayInt(string key, int[] valor)
    {
        datosArrayInt = valor;     //se actualiza el dato
        GuardarDatos("ArrayInt", key);
    }
    public static int[] CargarArrayInt(string key)
    {
        CargarDatos("ArrayInt", key);  //el dato ahora contiene lo cargado
        return datosArrayInt;       //retorna el dato cargado
    }

    public static void GuardarTexture2D(string key, Texture2D[] valor)// Metodo para guardar un array de Texture2D
    {
        datosTexture2D = valor;     //se actualiza el dato
        GuardarDatos("Texture2D",key);
    }

    public static Texture2D[] CargarTexture2D(string key) // Metodo para cargar un array de Texture2D
    {
        CargarDatos("Texture2D",key);  //el dato ahora contiene lo cargado
        return datosTexture2D;       //retorna el dato cargado
    }


    public static void GuardarDatos(string tipo,string key)
    {
        FileStream stream = File.Create(rutaArchivo + "/" + key + ".dat");

        Datos datos = new Datos();       
        switch(tipo)
        {
            case "Int":
                datos.datosInt = datosInt;
            break;
            case "Float":
                datos.datosFloat = datosFloat;
            break;
            case "String":
                datos.datosString=datosString;
            break;
            case "ArrayInt":
                datos.datosArrayInt=datosArrayInt;
            break;
            case "Texture2D":
                datos.datosTexture2D=datosTexture2D?.Select(textura => Convert.ToBase64String(textura.EncodeToPNG())).ToArray();
            break;
        }        

        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(JsonUtility.ToJson(datos));
        stream.Write(bytes, 0, bytes.Length);
        stream.Close();
    }

    public static void CargarDatos(string tipo,string key)
    {
        if (File.Exists(rutaArchivo + "/" + key + ".dat"))
        {
            FileStream stream = File.Open(rutaArchivo + "/" + key + ".dat", FileMode.Open);
            StreamReader lector = new StreamReader(stream, System.Text.Encoding.UTF8);
            Datos datos = JsonUtility.FromJson<Datos>(lector.ReadToEnd());
            switch(tipo)
            {
                case "Int":
                    datosInt=datos.datosInt;
                break;
                case "Float":
                    datosFloat=datos.datosFloat;
                break;
                case "String":
                    datosString=datos.datosString;
                break;
                case "ArrayInt":
                    datosArrayInt=datos.datosArrayInt;
                break;
                case "Texture2D":
                    datosTexture2D=datos.datosTexture2D?.Select(png =>
                    {
                        Texture2D textura = new Texture2D(2, 2, TextureFormat.RGB24, false);
                        textura.LoadImage(Convert.FromBase64String(png));
                        return textura;
                    }).ToArray();
                break;
            }
            
            stream.Close();
        }
        else
        {
            datosInt = 0;            // se cargan los datos por defecto en caso de no haber un archivo.
            datosFloat=0;
            datosString=string.Empty;
            datosArrayInt = null;
            datosTexture2D = null;
        }
    }

    [Serializable] // La clase Datos se transforma en un script serializado
    private class Datos 
    {
        public int datosInt;             //dato para guardar
        public float datosFloat;           // datos para guardar
        public string datosString;         // Datos para guardar
        public int[] datosArrayInt;
        public string[] datosTexture2D;        //dato para guardar: cada textura como PNG en base64
    }    
}
