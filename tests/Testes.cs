/*
 * Drives the scenes through Program.Carregar and Program.Passo just as console lines would, then
 * checks scene names and component fields read back from Motor. Motor, Time and Input are static
 * and shared. Carregar clears objects and coroutines, but Time.time keeps running, so the checks
 * count durations from each load rather than absolute times. xUnit runs the tests of one class one
 * after another, so they do not meet in this shared state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class Testes
{
    /// <summary>
    /// Returns the first component of type T in object order; throws when the scene has none.
    /// </summary>
    static T Achar<T>() => Motor.objetos.SelectMany(o => o.componentes).OfType<T>().First();

    /// <summary>
    /// Names of the animator's parameters that are true, joined by commas; the checks expect
    /// exactly one.
    /// </summary>
    static string Ligados() => string.Join(",", Achar<Animator>().parametros.Where(f => f.Value).Select(f => f.Key));

    /// <summary>
    /// Loads a scene, runs one step line and checks which scene is current afterwards.
    /// </summary>
    static void Cena(string inicial, string passo, string esperada)
    {
        Program.Carregar(inicial);
        Program.Passo(passo);
        Assert.Equal(esperada, Motor.cena);
    }

    [Fact]
    public void SplashCarregaOMenuSoDepoisDeDoisSegundos()
    {
        // Two seconds is 128 frames, and the menu is not loaded yet. The 0.01 step is 0.64 frames,
        // rounded to one, and that one frame loads it.
        Cena("splash", "2", "splash");
        Program.Passo("0.01");
        Assert.Equal("inicio", Motor.cena);
    }

    [Fact]
    public void IniciarCarregaAFase()
    {
        Cena("inicio", "Iniciar", "fase01");
    }

    [Fact]
    public void TutorialTocaOBotaoECarregaDepoisDeTresSegundos()
    {
        Cena("inicio", "Turorial", "inicio");
        Assert.True(Achar<gameController>().botao.GetComponent<AudioSource>().isPlaying);
        // 2.9 s is 186 frames and 0.1 s is 6, so the scene changes within the last 6 frames, about
        // three seconds after the button's frame.
        Program.Passo("2.9");
        Assert.Equal("inicio", Motor.cena);
        Program.Passo("0.1");
        Assert.Equal("tutorial", Motor.cena);
    }

    [Fact]
    public void DenovoVoltaAoMenu()
    {
        Cena("gameOver", "Denovo", "inicio");
        Cena("vitoria", "Denovo", "inicio");
    }

    [Fact]
    public void EixosMovemEAnimam()
    {
        Program.Carregar("fase01");
        var rose = Achar<player>().rose.transform;
        Program.Passo("d 1");
        Assert.Equal("lado", Ligados());
        Assert.Equal(0.7f, rose.localScale.x);
        Program.Passo("a 0.5");
        Assert.Equal(-0.7f, rose.localScale.x);
        Program.Passo("s 1");
        Assert.Equal("baixo", Ligados());
        Program.Passo("w 0.5");
        Assert.Equal("costas", Ligados());
        // Net travel: right 1 s then left 0.5 s gives x 0.5, and down 1 s then up 0.5 s gives z
        // -0.5, which is one unit per second on each axis.
        Assert.Equal(new Vector3(0.5f, 0, -0.5f), Achar<player>().transform.position);
        // c is one frame with C released, then a second with no keys held.
        Program.Passo("c");
        Program.Passo("1");
        Assert.Equal("idle", Ligados());
    }

    [Fact]
    public void PalmaAcordaOInimigoPorCincoSegundos()
    {
        Program.Carregar("fase01");
        var p = Achar<player>();
        // Clap after a second of moving, so the wave clone is expected at the player's new
        // position.
        Program.Passo("d 1");
        Program.Passo("c");
        Assert.Equal(2, p.telaEscura.transform.localScale.x);
        Assert.True(Achar<NavMeshAgent>().enabled);
        Assert.Equal(p.transform.position, Motor.objetos.Single(o => o.name == "onda(Clone)").transform.position);
        Assert.Equal("clap", Ligados());
        Program.Passo("1");
        Assert.Equal(1.5f, p.telaEscura.transform.localScale.x);
        // Counting the clap frame, 1 + 64 + 250 = 315 frames, or 4.92 s, leave the agent on. The 6
        // frames of 0.1 s bring it to 321, or 5.02 s, and it is off.
        Program.Passo("3.9");
        Assert.True(Achar<NavMeshAgent>().enabled);
        Program.Passo("0.1");
        Assert.False(Achar<NavMeshAgent>().enabled);
    }

    [Fact]
    public void GritoDepoisDaPalmaAcordaAteOFimDoGrito()
    {
        Program.Carregar("fase01");
        var p = Achar<player>();
        Program.Passo("c");
        Program.Passo("1");
        // d and v in one frame: moving right while V is released.
        Program.Passo("d v");
        Assert.Equal(3, p.telaEscura.transform.localScale.x);
        Assert.Equal(p.transform.position, Motor.objetos.Single(o => o.name == "onda2(Clone)").transform.position);
        Assert.Equal("grito", Ligados());
        // The agent stays on after 5 s and is off after 6 more, so this wake-up lasts longer than
        // five seconds and less than eleven.
        Program.Passo("5");
        Assert.True(Achar<NavMeshAgent>().enabled);
        Program.Passo("6");
        Assert.False(Achar<NavMeshAgent>().enabled);
    }

    [Fact]
    public void TocarInimigoOuSaidaTrocaDeCena()
    {
        // OnTriggerEnter gets the Collider of the object tagged inimigo, then of the one tagged
        // fimDeFase.
        Cena("fase01", "OnTriggerEnter inimigo", "gameOver");
        Cena("fase01", "OnTriggerEnter fimDeFase", "vitoria");
    }

    [Fact]
    public void TocarOutraTagNaoMudaNada()
    {
        Program.Carregar("fase01");
        // Adds a collider whose tag matches neither inimigo nor fimDeFase.
        new GameObject("parede") { tag = "parede" }.AddComponent<Collider>();
        Program.Passo("OnTriggerEnter parede");
        Assert.Equal("fase01", Motor.cena);
    }

    [Fact]
    public void InimigoSegueOPlayer()
    {
        Program.Carregar("fase01");
        // w and d are held for 64 frames with C released in the first. The agent's destination
        // equals the player's position after one second.
        Program.Passo("w d c 1");
        Assert.Equal(new Vector3(1, 0, 1), Achar<NavMeshAgent>().destination);
    }

    [Fact]
    public void SonsTocamComCeV()
    {
        Program.Carregar("fase01");
        var s = Achar<sons>();
        Program.Passo("c");
        Assert.True(s.palma.GetComponent<AudioSource>().isPlaying);
        Assert.False(s.grito.GetComponent<AudioSource>().isPlaying);
        Program.Passo("v");
        Assert.True(s.grito.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void TempoContaDeSessentaAbaixoDeZero()
    {
        Program.Carregar("fase01");
        // 0.75 s is 48 frames and shows 59. Sixty more seconds bring it to -1, so the count keeps
        // going below zero.
        Program.Passo("0.75");
        Assert.Equal("59", Achar<Text>().text);
        Program.Passo("60");
        Assert.Equal("-1", Achar<Text>().text);
    }
}
