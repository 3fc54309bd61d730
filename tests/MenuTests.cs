/*
 * Checks the menu scene: clicking Salir reports the button and a quit and requests quitting, and
 * each other button loads its scene number.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Escena
{
    public MenuTests() : base(0) { }

    [Fact]
    public void SalirQuits()
    {
        Assert.Equal(new[] { "Salir", "quit" }, Linea("click Salir"));
        Assert.True(Engine.QuitRequested);
    }

    [Theory]
    [InlineData("combate", 1)]
    [InlineData("combate2", 2)]
    [InlineData("persecucion", 3)]
    [InlineData("persecucion2", 4)]
    [InlineData("jugadores", 5)]
    [InlineData("jugadores2", 6)]
    public void EachHandlerLoadsItsScene(string boton, int escena)
    {
        // The first host line names the loaded scene.
        Assert.Equal("scene " + escena, Linea("click " + boton)[0]);
        Assert.Equal(escena, Engine.Scene);
    }
}
