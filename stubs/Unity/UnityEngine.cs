// Stand-in for the Unity engine (UnityEngine): only the members that src/ and Exemplo call, doing
// what Unity does with them. The host fills Application.cenas and runs Application.Quadro each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine {

public class MonoBehaviour {
    public GameObject gameObject;

    // Awake, Start and Update are found by name, public or private, as the engine does.
    internal void Chamar(string metodo) {
        var m = GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (m?.Invoke(this, null) is IEnumerator rotina) StartCoroutine(rotina);
    }

    // Runs to its first yield now; Application.Quadro resumes it.
    public void StartCoroutine(IEnumerator rotina) {
        if (rotina.MoveNext()) Application.rotinas.Add(rotina);
    }

    public void StartCoroutine(string metodo) => Chamar(metodo);

    public static void print(object mensagem) => Console.WriteLine(mensagem);

    /// <summary>
    /// This returns components on inactive objects as well, unlike Unity, whose FindObjectOfType
    /// skips inactive ones.
    /// </summary>
    public static T FindObjectOfType<T>() => Application.objetos.SelectMany(o => o.componentes).OfType<T>().FirstOrDefault();

    public static void DontDestroyOnLoad(GameObject objeto) => objeto.mantido = true;
}

public class GameObject {
    public string name;
    public bool activeSelf = true;
    public GameObject pai;
    public List<MonoBehaviour> componentes = new List<MonoBehaviour>();
    internal bool mantido;

    public GameObject(string name) {
        this.name = name;
        Application.objetos.Add(this);
    }

    public bool activeInHierarchy => activeSelf && (pai == null || pai.activeInHierarchy);

    /// <summary>
    /// Only flips the flag, unlike Unity, which also calls OnEnable or OnDisable on the object's
    /// behaviours.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : MonoBehaviour, new() {
        var componente = new T { gameObject = this };
        componentes.Add(componente);
        return componente;
    }
}

public static class Application {
    public static Dictionary<int, Action> cenas = new Dictionary<int, Action>();
    public static List<GameObject> objetos = new List<GameObject>();
    public static List<IEnumerator> rotinas = new List<IEnumerator>();
    internal static readonly Stopwatch relogio = Stopwatch.StartNew();

    public static void LoadLevel(int index) {
        // Loads the scene at once and calls Awake and Start straight away, unlike Unity, which
        // finishes the scene load later in the frame.
        objetos.RemoveAll(o => !o.mantido);
        int mantidos = objetos.Count;
        cenas[index]();
        var novos = objetos.Skip(mantidos).SelectMany(o => o.componentes).ToList();
        novos.ForEach(c => c.Chamar("Awake"));
        novos.ForEach(c => c.Chamar("Start"));
    }

    public static void OpenURL(string url) => Console.WriteLine("[navegador] " + url);

    // One frame: Update of the active behaviours, then the coroutines whose wait is over.
    public static void Quadro() {
        Input.Avancar();
        foreach (var c in objetos.Where(o => o.activeInHierarchy).SelectMany(o => o.componentes).ToList()) c.Chamar("Update");
        foreach (var rotina in rotinas.ToList()) {
            bool pronta = rotina.Current switch {
                WaitForSeconds espera => relogio.Elapsed.TotalSeconds >= espera.fim,
                WWW www => www.isDone,
                _ => true
            };
            if (pronta && !rotina.MoveNext()) rotinas.Remove(rotina);
        }
    }
}

public class WaitForSeconds {
    internal readonly double fim;
    public WaitForSeconds(float seconds) => fim = Application.relogio.Elapsed.TotalSeconds + seconds;
}

public static class PlayerPrefs {
    /// <summary>
    /// Values live only in memory for the process, unlike Unity, which saves PlayerPrefs to disk.
    /// </summary>
    static readonly Dictionary<string, int> valores = new Dictionary<string, int>();
    public static int GetInt(string key) => valores.TryGetValue(key, out int v) ? v : 0;
    public static void SetInt(string key, int value) => valores[key] = value;
}

public static class Random {
    static readonly System.Random gerador = new System.Random();
    public static int Range(int min, int max) => gerador.Next(min, max);
}

public enum KeyCode { Alpha1 = '1', Alpha2, Alpha3, Alpha7 = '7' }

public static class Input {
    static HashSet<KeyCode> apertadas = new HashSet<KeyCode>(), doQuadro = new HashSet<KeyCode>();
    public static void Apertar(KeyCode tecla) => apertadas.Add(tecla);
    internal static void Avancar() { doQuadro = apertadas; apertadas = new HashSet<KeyCode>(); }
    public static bool GetKeyDown(KeyCode key) => doQuadro.Contains(key);
}

public class AudioClip {
    public string name;
}

public class AudioSource : MonoBehaviour {
    public void PlayOneShot(AudioClip clip) => Console.WriteLine("[som] " + clip.name);
}

public class WWWForm {
    internal readonly List<KeyValuePair<string, string>> campos = new List<KeyValuePair<string, string>>();
    public void AddField(string fieldName, string value) => campos.Add(new KeyValuePair<string, string>(fieldName, value));
    public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
}

// A real HTTP POST of the form; text is empty when the request fails, as in Unity.
public class WWW {
    static readonly HttpClient cliente = new HttpClient();
    readonly Task<string> resposta;

    public WWW(string url, WWWForm form) => resposta = Enviar(url, form);

    static async Task<string> Enviar(string url, WWWForm form) {
        try {
            var r = await cliente.PostAsync(url, new FormUrlEncodedContent(form.campos));
            return await r.Content.ReadAsStringAsync();
        } catch (Exception) {
            return "";
        }
    }

    public bool isDone => resposta.IsCompleted;
    public string text => resposta.Result;
}
}
