using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds a scene as the example does and drives it with the host's input lines.</summary>
public abstract class Escena
{
    protected Escena(int escena)
    {
        Escenas.Registra();
        Anfitrion.Empieza(escena);
    }

    protected static List<string> Linea(string linea) => Anfitrion.Linea(linea);

    /// <summary>Runs frames with the line's buttons held until the condition holds.</summary>
    protected static void Hasta(Func<bool> condicion, string linea = "", int maximo = 6000)
    {
        for (int i = 0; i < maximo && !condicion(); i++) Linea(linea);
        Assert.True(condicion());
    }

    protected static T Busca<T>() where T : Component => Engine.Objects.SelectMany(o => o.GetComponents<T>()).First();

    protected static GameObject Objeto(string nombre) => Engine.Objects.First(o => o.name == nombre);

    protected static bool Parametro(string objeto, string nombre) => Objeto(objeto).GetComponent<Animator>().GetBool(nombre);

    protected static bool Dibujado(string texto) => Engine.Drawn.Any(d => d.text == texto);
}
