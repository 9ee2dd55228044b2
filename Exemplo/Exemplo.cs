// The start: plays the engine's part. Builds the two scenes as their Inspector would, loads the menu,
// then turns each typed line into a click, typing or a key press, runs the frames and prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Exemplo {
    /// <summary>
    /// Base address that Iniciar stores and that Menu and Jogo read while their scene is built, so
    /// it must be set before any LoadLevel; the builders append "enviarPergunta.php" and
    /// "porcentagem.php" directly, so it needs its trailing slash.
    /// </summary>
    static string enderecoServidor;

    static void Main(string[] args) {
        Console.WriteLine(Iniciar(args.Length > 0 ? args[0] : "http://127.0.0.1:8080/"));
        // Reads lines until the input ends and prints the screen after each one.
        for (string linha; (linha = Console.ReadLine()) != null;) Console.WriteLine(Executar(linha));
    }

    public static string Iniciar(string endereco) {
        enderecoServidor = endereco;
        // Only indexes 0 and 2 get a builder, so loading any other index finds no entry in the
        // dictionary and throws.
        Application.cenas[0] = Menu;
        Application.cenas[2] = Jogo;
        Application.LoadLevel(0);
        return Tela();
    }

    // clicar <botão>, digitar <campo> <texto> or tecla <1|2|3|7>; then frames until no coroutine
    // waits, three seconds at most.
    public static string Executar(string linha) {
        // A count of 3 keeps the spaces of the typed text: "digitar pergunta Chuva ou sol?" gives
        // "digitar", "pergunta" and "Chuva ou sol?".
        var partes = linha.Split(' ', 3);
        string nome = partes.Length > 1 ? partes[1] : "";
        // An unknown name, or one whose object is hidden, makes Achar return null and the command
        // does nothing.
        if (partes[0] == "clicar") Achar<Button>(nome)?.Clicar();
        if (partes[0] == "digitar") Achar<InputField>(nome)?.Digitar(partes.Length > 2 ? partes[2] : "");
        // The key is the first character of the name, and KeyCode values are character codes, so
        // "tecla 7" gives '7', which is Alpha7. Apertar holds the key for the next frame only.
        if (partes[0] == "tecla" && nome.Length > 0) Input.Apertar((KeyCode)nome[0]);
        // The do-while runs at least one frame, so Update sees a key press even when no coroutine
        // waits. It then keeps running frames while coroutines remain, for up to three seconds, so
        // a coroutine that keeps retrying is left running. The 10 ms sleep gives pending HTTP
        // requests time to finish.
        var fim = DateTime.Now.AddSeconds(3);
        do {
            Application.Quadro();
            Thread.Sleep(10);
        } while (Application.rotinas.Count > 0 && DateTime.Now < fim);
        return Tela();
    }

    /// <summary>
    /// Takes the first active object with that exact name and returns its first component of type
    /// T.
    /// </summary>
    static T Achar<T>(string nome) => Application.objetos.Where(o => o.name == nome && o.activeInHierarchy).SelectMany(o => o.componentes).OfType<T>().FirstOrDefault();

    /// <summary>
    /// Prints one line per active object. Texts and fields give their text, and a disabled button
    /// gives "(desativado)". Trim drops the spaces left by components that add nothing, so a form
    /// button reads "enviar: OK (desativado)" and an object with no text reads "name:".
    /// </summary>
    static string Tela() => string.Join("\n", Application.objetos.Where(o => o.activeInHierarchy).Select(o => $"{o.name}: " +
        string.Join(" ", o.componentes.Select(c => c switch { Text t => t.text, InputField f => f.text, Button { interactable: false } => "(desativado)", _ => "" })).Trim()));

    /// <summary>
    /// The GameObject constructor registers the object with Application. A parent hides its
    /// children whenever it is itself inactive.
    /// </summary>
    static GameObject Objeto(string nome, GameObject pai = null) => new GameObject(nome) { pai = pai };

    static Text Texto(string nome, GameObject pai = null, string texto = "") {
        var t = Objeto(nome, pai).AddComponent<Text>();
        t.text = texto;
        return t;
    }

    /// <summary>
    /// Returns the Text rather than the Button so that callers can put it into the language lists.
    /// </summary>
    static Text Botao(string nome, GameObject pai, Action clique, string texto = "") {
        var t = Texto(nome, pai, texto);
        t.gameObject.AddComponent<Button>().onClick = clique;
        return t;
    }

    static InputField Campo(string nome, GameObject pai, PHPOpen php) {
        var campo = Objeto(nome, pai).AddComponent<InputField>();
        // Every change to any of the four fields calls LiberarEnviarPergunta.
        campo.onValueChanged = php.LiberarEnviarPergunta;
        return campo;
    }

    /// <summary>
    /// The translations are in the order Portuguese, English, Spanish, German, which matches ids 0
    /// to 3 of the language buttons.
    /// </summary>
    static Traducao Traduzir(Text texto, string traducoes) => new Traducao { texto = texto, traducoes = traducoes.Split('|').ToList() };

    static void Menu() {
        var menu = Objeto("menu");
        var idioma = menu.AddComponent<IdiomaManager>();
        var php = menu.AddComponent<PHPOpen>();
        php.propaganda = menu.AddComponent<Propaganda>();
        php.idiomaManager = idioma;
        php.enviarPerguntaURL = enderecoServidor + "enviarPergunta.php";
        var som = Objeto("som").AddComponent<SoundManager>();
        som.audioSource = som.gameObject.AddComponent<AudioSource>();
        som.sounds = new[] { new AudioClip { name = "clique" }, new AudioClip { name = "resultado" } };

        idioma.titulo = Texto("titulo");
        var principal = Objeto("principal");
        php.animacaoPrincial = principal.AddComponent<EasyTween>();
        // The order here, jogar then link, is the order of the texts within each tituloIdioma
        // entry below.
        idioma.textIdioma = new List<Text> { Botao("jogar", principal, idioma.LoadLevel), Botao("link", principal, () => idioma.OpenURL("https://example.com/")) };
        idioma.tituloIdioma = new[] { "Jogar|Site", "Play|Website", "Jugar|Sitio web", "Spielen|Webseite" }
            .Select(s => new TituloIdioma { tituloIdioma = s.Split('|').ToList() }).ToList();
        string[] idiomas = { "portugues", "ingles", "espanhol", "alemao" };
        for (int i = 0; i < idiomas.Length; i++) {
            // C# shares one variable for the whole for loop, so without this copy every language
            // button would call SetIdioma(4).
            int id = i;
            Botao(idiomas[i], principal, () => idioma.SetIdioma(id));
        }
        idioma.enviarPerguntaTxt = Botao("abrirFormulario", principal, () => php.TrocarTela("EnviarPergunta"));

        var formulario = Objeto("formulario");
        // The form starts hidden. Its EasyTween flips activeSelf when the form is opened or
        // closed.
        formulario.SetActive(false);
        php.animacaoEnviarPergunta = formulario.AddComponent<EasyTween>();
        idioma.tituloEnviarPergunta = Texto("tituloFormulario", formulario);
        php.inputName = Campo("nome", formulario, php);
        php.inputPergunta = Campo("pergunta", formulario, php);
        php.inputAlternativeA = Campo("respostaA", formulario, php);
        php.inputAlternativeB = Campo("respostaB", formulario, php);
        php.botaoEnviar = Texto("enviar", formulario, "OK").gameObject.AddComponent<Button>();
        php.botaoEnviar.onClick = php.EnviarPergunta;
        // Sending starts disabled. Only LiberarEnviarPergunta, called on field changes, can enable
        // it.
        php.botaoEnviar.interactable = false;
        // The loading screen has no parent, so it is not hidden along with the main panel or the
        // form.
        php.telaLoading = Texto("carregando", null, "...").gameObject;
        php.telaLoading.SetActive(false);
    }

    /// <summary>
    /// Each entry holds eight texts: answers A and B for each language, in the same language order.
    /// </summary>
    static readonly string[] perguntas = {
        "Voar|Ficar invisível|Fly|Be invisible|Volar|Ser invisible|Fliegen|Unsichtbar sein",
        "Praia|Montanha|Beach|Mountains|Playa|Montaña|Strand|Berge",
        "Ler mentes|Ver o futuro|Read minds|See the future|Leer mentes|Ver el futuro|Gedanken lesen|Die Zukunft sehen",
    };

    static void Jogo() {
        var jogo = Objeto("jogo");
        var c = jogo.AddComponent<Componentes>();
        c.hud = jogo.AddComponent<HUD>();
        c.php = jogo.AddComponent<PHP>();
        c.database = jogo.AddComponent<Database>();
        c.gameManager = jogo.AddComponent<GameManager>();
        c.idioma = jogo.AddComponent<Idioma>();
        // All five scripts share this single Componentes.
        c.hud.componentes = c.php.componentes = c.database.componentes = c.gameManager.componentes = c.idioma.componentes = c;
        c.php.URL = enderecoServidor + "porcentagem.php";
        var idioma = jogo.AddComponent<IdiomaManager>();
        idioma.scene = Scene.Main;
        idioma.titulo = Texto("titulo");

        var enunciado = Texto("enunciado");
        var carregando = Texto("carregando");
        c.hud.telaDeDownload = carregando.gameObject;
        c.idioma.traducoes.Add(Traduzir(enunciado, "O que você prefere?|What would you rather?|¿Qué prefieres?|Was wäre dir lieber?"));
        c.idioma.traducoes.Add(Traduzir(carregando, "Carregando...|Loading...|Cargando...|Wird geladen..."));
        // The error text writes into the same Text as the loading message and does not use a Text
        // of its own.
        c.idioma.erroConfig = Traduzir(carregando, "Sem conexão, tentando de novo...|No connection, retrying...|Sin conexión, reintentando...|Keine Verbindung, neuer Versuch...");
        c.hud.botaoA = Opcao("A", c.gameManager);
        c.hud.botaoB = Opcao("B", c.gameManager);
        // perguntaID starts at 1, and perguntaRef is the Portuguese answer A. For English (i = 1)
        // the first entry gives r[2] = "Fly" and r[3] = "Be invisible".
        c.database.database = perguntas.Select((s, id) => {
            var r = s.Split('|');
            var traducoes = Enumerable.Range(0, 4).Select(i => new Pergunta { respostaA = r[2 * i], respostaB = r[2 * i + 1] });
            return new PerguntaIdioma { perguntaRef = r[0], perguntaID = id + 1, perguntaIdioma = traducoes.ToList() };
        }).ToList();
    }

    static BotaoConfig Opcao(string letra, GameManager gameManager) {
        var botao = Objeto("botao" + letra);
        // Each button passes its own letter, "A" or "B", to Resposta.
        botao.AddComponent<Button>().onClick = () => gameManager.Resposta(letra);
        return new BotaoConfig {
            textPergunta = Texto("resposta" + letra, botao), textPercent = Texto("porcentagem" + letra, botao),
            textVotos = Texto("votos" + letra, botao), textPerguntaFinal = Texto("respostaFinal" + letra, botao),
            bgSelecionado = Objeto("selecionado" + letra, botao)
        };
    }
}
