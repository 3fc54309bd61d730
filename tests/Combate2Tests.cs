/*
 * Drives the two-player combat scene, built from index 2, through the shared test base and checks
 * its turn order, energy totals, wrong defences, timeouts and the end screen with its restart.
 */
using Xunit;

public class Combate2Tests : Escena
{
    readonly combate2 combate;

    public Combate2Tests() : base(2)
    {
        combate = Busca<combate2>();
    }

    /// <summary>Player 1 attacks left, player 2 dodges with Right, player 1 follows up with Right2.</summary>
    void Intercambio()
    {
        Hasta(() => combate.estado == 2, "Left2");
        Hasta(() => combate.estado == 3, "Right");
        Hasta(() => combate.estado == 4, "Right2");
    }

    [Fact]
    public void EachPlayerAttacksAndTheOtherDefends()
    {
        Intercambio();
        Assert.Equal(85, combate.energiaPlayer);
        Assert.Equal(97, combate.energiaEnem);

        // A second exchange with Up attacks, ending on Down, brings estado back to 1 and costs
        // player 1 another 10 and player 2 another 8.
        Hasta(() => combate.estado == 5, "Up");
        Hasta(() => combate.estado == 6, "Up2");
        Hasta(() => combate.estado == 1, "Down");
        Assert.Equal("up", combate.ultimoAtaqueEnem);
        Assert.Equal(75, combate.energiaPlayer);
        Assert.Equal(89, combate.energiaEnem);
        Assert.False(combate.pierde || combate.gana);
    }

    [Fact]
    public void AWrongDefenceThenTheFollowUpEndsTheMatch()
    {
        Hasta(() => combate.estado == 2, "Left2");
        Hasta(() => combate.estado == 3, "Up");
        // Up against a Left2 attack is a wrong defence, which sets fallo; the follow-up Right2
        // then wins the match for player 1.
        Assert.True(combate.fallo);
        Linea("Right2");
        Assert.True(combate.gana);
        Assert.True(Dibujado("Ha ganado el jugador 1"));

        // The restart prints only the scene line, and the old combate2 belongs to the discarded
        // scene, so the match that follows looks the script up again.
        Assert.Equal(new[] { "scene 2" }, Linea("click Reinicia"));
        var revancha = Busca<combate2>();
        Hasta(() => revancha.estado == 2, "Left2");
        Hasta(() => revancha.estado == 3, "Right");
        Hasta(() => revancha.estado == 4, "Right2");
        Hasta(() => revancha.estado == 5, "Up");
        // This time Down2 at state 6 is the wrong answer, and the follow-up Down gives the match
        // to player 2.
        Hasta(() => revancha.estado == 6, "Down2");
        Linea("Down");
        Assert.True(revancha.pierde);
        Assert.True(Dibujado("Ha ganado el jugador 2"));
    }

    [Fact]
    public void ATimedOutAttackLosesTheTurn()
    {
        Intercambio();
        float jugador = combate.energiaPlayer;
        // Holding nothing lets the attack window lapse: player 2 is restored to its maximum and
        // player 1 gains 10.
        Hasta(() => combate.estado == 1);
        Assert.Equal(combate.energiaEnemMax, combate.energiaEnem);
        Assert.Equal(jugador + 10, combate.energiaPlayer);
    }

    [Fact]
    public void TheDodgeIsRefusedAgainstDown()
    {
        // Right after a Down2 attack is refused as a dodge: fallo is set and evade is not.
        Hasta(() => combate.estado == 2, "Down2");
        Hasta(() => combate.estado == 3, "Right");
        Assert.True(combate.fallo);
        Assert.False(combate.evade);
    }
}
