// Plain stand-in for the Unity engine: only what src/ and Program.cs use; no navigation, physics, rendering or audio.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public enum KeyCode { C, V }

    public static class Time
    {
        public static float deltaTime, time;
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)System.Math.Round(f);
    }

    public static class Input
    {
        public static Dictionary<string, float> eixos = new();
        public static HashSet<KeyCode> soltas = new();

        public static float GetAxis(string nome) => eixos.GetValueOrDefault(nome);
        public static bool GetKeyUp(KeyCode tecla) => soltas.Contains(tecla);
    }

    public class Object
    {
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Only name, tag and position are copied in this stub, whereas Unity's Instantiate
            // also copies the original's components and children.
            var copia = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copia.transform.position = position;
            return copia;
        }
    }

    public class GameObject : Object
    {
        public string name, tag;
        public Transform transform;
        public List<Component> componentes = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Motor.objetos.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var componente = new T { gameObject = this };
            componentes.Add(componente);
            return componente;
        }

        public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position, localScale = new Vector3(1, 1, 1);

        public void Translate(float x, float y, float z) => position = new Vector3(position.x + x, position.y + y, position.z + z);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class WaitForSeconds
    {
        public float segundos;

        public WaitForSeconds(float segundos) => this.segundos = segundos;
    }

    public class MonoBehaviour : Behaviour
    {
        public bool iniciado;

        public void StartCoroutine(IEnumerator rotina) => Motor.Seguir(rotina);
    }

    public class Collider : Component { }

    public class Animator : Behaviour
    {
        public Dictionary<string, bool> parametros = new();

        public void SetBool(string nome, bool valor) => parametros[nome] = valor;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        /// <summary>
        /// isPlaying is set and never cleared in this stub, whereas Unity's turns false when the
        /// clip finishes.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public static class Motor
    {
        public static string cena, pedida;
        public static List<GameObject> objetos = new();
        static List<(IEnumerator rotina, float despertar)> rotinas = new();

        public static void Seguir(IEnumerator rotina)
        {
            if (rotina.MoveNext())
            {
                // Every yield must be a WaitForSeconds in this stub; anything else, including
                // yield return null, fails the cast, while Unity accepts it.
                rotinas.Add((rotina, Time.time + ((WaitForSeconds)rotina.Current).segundos));
            }
        }

        public static void Limpar(string nome)
        {
            objetos.Clear();
            rotinas.Clear();
            cena = nome;
            pedida = null;
        }

        public static void Quadro(float dt, System.Action acao)
        {
            Time.deltaTime = dt;
            Time.time += dt;
            var scripts = objetos.SelectMany(o => o.componentes).OfType<MonoBehaviour>().Where(m => m.enabled).ToList();
            foreach (var m in scripts.Where(m => !m.iniciado).ToList())
            {
                m.iniciado = true;
                Chamar(m, "Start");
            }
            acao?.Invoke();
            foreach (var m in scripts)
            {
                Chamar(m, "Update");
            }
            foreach (var r in rotinas.ToList().Where(r => Time.time >= r.despertar))
            {
                rotinas.Remove(r);
                Seguir(r.rotina);
            }
        }

        static void Chamar(MonoBehaviour m, string nome) =>
            m.GetType().GetMethod(nome, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(m, null);
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string nome) => Motor.pedida = nome;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
