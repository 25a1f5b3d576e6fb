// The start: plays the engine's part, building each scene with the scripts of src/ and running its frames.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Fixed frame length of 1/64 s. Being a power of two, it adds to Time.time without rounding,
    /// so 64 frames make exactly one second and every step length becomes a whole number of frames.
    /// </summary>
    public const float quadro = 1f / 64;

    /// <summary>
    /// Runs the console loop: the splash scene first, then one step per input line. The state line
    /// is printed after the load and after every step, until input ends.
    /// </summary>
    public static void Main()
    {
        Carregar("splash");
        Console.WriteLine(Estado());
        for (string linha; (linha = Console.ReadLine()) != null;)
        {
            Passo(linha);
            Console.WriteLine(Estado());
        }
    }

    /// <summary>
    /// Empties the scene (objects, coroutines, pending request) and builds the named one. A name
    /// with no case, such as tutorial, leaves an empty scene with only its name set.
    /// </summary>
    public static void Carregar(string nome)
    {
        Motor.Limpar(nome);
        switch (nome)
        {
            case "splash":
                new GameObject("splash").AddComponent<splash>();
                break;
            case "inicio":
                new GameObject("menu").AddComponent<gameController>().botao = ComSom("botao");
                break;
            case "gameOver":
            case "vitoria":
                new GameObject("playAgain").AddComponent<playAgain>();
                break;
            case "fase01":
                var p = new GameObject("player").AddComponent<player>();
                p.anim = p.gameObject.AddComponent<Animator>();
                p.rose = new GameObject("rose");
                p.telaEscura = new GameObject("telaEscura");
                p.onda = new GameObject("onda");
                p.onda2 = new GameObject("onda2");
                // The GameObject constructor registers every object in the scene, so these two are
                // taken out again. They serve only as originals for Instantiate, and only their
                // clones take part in frames and in the state line.
                Motor.objetos.Remove(p.onda);
                Motor.objetos.Remove(p.onda2);
                // The tag and Collider let a step such as OnTriggerEnter inimigo find this object;
                // its agent starts off.
                p.inimigo = new GameObject("inimigo") { tag = "inimigo" };
                p.inimigo.AddComponent<Collider>();
                var i = p.inimigo.AddComponent<inimigo>();
                i.target = p.transform;
                i.agente = p.inimigo.AddComponent<NavMeshAgent>();
                i.agente.enabled = false;
                new GameObject("saida") { tag = "fimDeFase" }.AddComponent<Collider>();
                var s = new GameObject("sons").AddComponent<sons>();
                s.palma = ComSom("palma");
                s.grito = ComSom("grito");
                new GameObject("tempo").AddComponent<tempo>().textoTempo = new GameObject("textoTempo").AddComponent<Text>();
                break;
        }
    }

    static GameObject ComSom(string nome)
    {
        var objeto = new GameObject(nome);
        objeto.AddComponent<AudioSource>();
        return objeto;
    }

    // A step, as README.md tells.
    public static void Passo(string linha)
    {
        // The last word, when it parses as a number, is the step's length in seconds. For d 1 the
        // words become [d] and the length is 1.
        var partes = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
        float segundos = 0;
        if (partes.Count > 0 && float.TryParse(partes[^1], out segundos))
        {
            partes.RemoveAt(partes.Count - 1);
        }
        Action acao = null;
        // The first word names a method. The first script, in object order, whose own type
        // declares a public instance method by that name is chosen, whether or not it is enabled.
        var alvo = Motor.objetos.SelectMany(o => o.componentes).OfType<MonoBehaviour>()
            .Select(m => (m, metodo: partes.Count > 0 ? m.GetType().GetMethod(partes[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) : null))
            .FirstOrDefault(x => x.metodo != null);
        if (alvo.metodo != null)
        {
            // Each further word is a tag, passed as the Collider of the first object with that
            // tag; a tag no object has makes First throw. The words are then cleared so they are
            // not read as keys.
            var argumentos = partes.Skip(1).Select(tag => (object)Motor.objetos.First(o => o.tag == tag).GetComponent<Collider>()).ToArray();
            acao = () => alvo.metodo.Invoke(alvo.m, argumentos);
            partes.Clear();
        }
        // Whatever remains is read letter by letter as held keys, so w d and wd are the same.
        var teclas = string.Concat(partes);
        // Gives 1 or -1 when one key of the pair is held, and 0 for neither or both.
        float Eixo(char mais, char menos) => (teclas.Contains(mais) ? 1 : 0) - (teclas.Contains(menos) ? 1 : 0);
        Input.eixos["Vertical"] = Eixo('w', 's');
        Input.eixos["Horizontal"] = Eixo('d', 'a');
        // Only c and v count as released keys, and only in the first frame, since the set is
        // replaced by an empty one after it.
        var soltas = teclas.Where(t => t == 'c' || t == 'v').Select(t => t == 'c' ? KeyCode.C : KeyCode.V).ToHashSet();
        // The frame count is the length times 64, rounded, and at least one: 2.9 gives 185.6, so
        // 186 frames, and a step with no number runs one frame. Axes stay held through all of
        // them; the method call runs only in the first.
        for (int n = Math.Max(1, (int)Math.Round(segundos / quadro)); n > 0; n--)
        {
            Input.soltas = soltas;
            Motor.Quadro(quadro, acao);
            soltas = new();
            acao = null;
            // A scene asked for during a frame is built after that frame, and the remaining frames
            // of the step run in the new scene.
            if (Motor.pedida != null)
            {
                Carregar(Motor.pedida);
            }
        }
    }

    public static string Estado()
    {
        // One line: scene and time, then a piece for each component of interest. Other components
        // add nothing, sounds appear only while playing, and positions appear only for Instantiate
        // clones.
        var linha = $"{Motor.cena} t={Time.time}";
        foreach (var o in Motor.objetos)
        {
            foreach (var c in o.componentes)
            {
                linha += c switch
                {
                    player p => $" player={p.transform.position} anim={string.Join(",", p.anim.parametros.Where(f => f.Value).Select(f => f.Key))} rose={p.rose.transform.localScale} telaEscura={p.telaEscura.transform.localScale}",
                    NavMeshAgent a => $" agente={(a.enabled ? "on" : "off")}->{a.destination}",
                    AudioSource f when f.isPlaying => $" som={o.name}",
                    Text t => $" tempo={t.text}",
                    Transform t when o.name.EndsWith("(Clone)") => $" {o.name}={t.position}",
                    _ => ""
                };
            }
        }
        return linha;
    }
}
