// The jobs of DESIGN.md through the example's scenes and the stand-in engine's frames, with the
// server stand-in started on a free loopback port; then the rules they rest on.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

public class Testes : IDisposable {
    readonly StringWriter saida = new StringWriter();
    readonly int porta;
    WebApplication servidor;

    public Testes() {
        Application.objetos.Clear();
        Application.rotinas.Clear();
        // Resets the stored language to 0, Portuguese, because PlayerPrefs values persist between
        // tests.
        PlayerPrefs.SetInt("idiomaID", 0);
        Console.SetOut(saida);
        // Port 0 makes the system pick a free port. The listener is then stopped so that the
        // server can bind to that port.
        var livre = new TcpListener(IPAddress.Loopback, 0);
        livre.Start();
        porta = ((IPEndPoint)livre.LocalEndpoint).Port;
        livre.Stop();
    }

    /// <summary>
    /// servidor is null when the test never called Ligar.
    /// </summary>
    public void Dispose() => servidor?.StopAsync().Wait();

    void Ligar() {
        servidor = Servidor.Criar(new[] { "--urls", $"http://127.0.0.1:{porta}", "--Logging:LogLevel:Default=Warning" });
        servidor.StartAsync().Wait();
    }

    /// <summary>
    /// With ligado false, no server listens, so every WWW request fails and returns empty text.
    /// </summary>
    void Abrir(bool ligado = true) {
        if (ligado) Ligar();
        Exemplo.Iniciar($"http://127.0.0.1:{porta}/");
    }

    /// <summary>
    /// Returns only the screen after the last line, or null when no lines are given.
    /// </summary>
    static string Linhas(params string[] linhas) {
        string tela = null;
        foreach (var linha in linhas) tela = Exemplo.Executar(linha);
        return tela;
    }

    /// <summary>
    /// This search also finds components on hidden objects.
    /// </summary>
    static T Achar<T>() => MonoBehaviour.FindObjectOfType<T>();

    [Fact]
    public void Idioma_TrocaOsTextosDoMenuESalva() {
        Abrir(false);
        var tela = Linhas("clicar alemao");
        Assert.Contains("titulo: WüRDEST DU LIEBER", tela);
        Assert.Contains("jogar: Spielen", tela);
        Assert.Contains("abrirFormulario: Frage senden", tela);
        Assert.Contains("tituloFormulario: Frage", Linhas("clicar abrirFormulario"));
        // 3 is the index of "alemao" in the language order.
        Assert.Equal(3, PlayerPrefs.GetInt("idiomaID"));
    }

    [Fact]
    public void Link_AbreOEndereco() {
        Abrir(false);
        Linhas("clicar link");
        Assert.Contains("[navegador] https://example.com/", saida.ToString());
    }

    [Fact]
    public void EnviarPergunta_SoComCamposCompletos() {
        Abrir();
        // The single letter "S" should still leave the submit button disabled. The main panel is
        // hidden once the form opens.
        var tela = Linhas("clicar abrirFormulario", "digitar nome Ana", "digitar pergunta Chuva ou sol?", "digitar respostaA Chuva", "digitar respostaB S");
        Assert.DoesNotContain("jogar:", tela);
        Assert.Contains("enviar: OK (desativado)", tela);
        tela = Linhas("digitar respostaB Sol", "clicar enviar");
        Assert.DoesNotContain("carregando:", tela);
        Assert.Contains("nova pergunta: Chuva ou sol? A: Chuva B: Sol (Ana, idioma 0)", saida.ToString());
        Assert.Contains("[anúncios] propaganda mostrada", saida.ToString());
    }

    [Fact]
    public void Propaganda_IniciaOServico() {
        Abrir(false);
        Assert.Contains("[anúncios] serviço iniciado", saida.ToString());
        // Once the menu has started, no coroutine should be waiting.
        Assert.Empty(Application.rotinas);
    }

    [Fact]
    public void Jogar_MostraAPrimeiraPerguntaNoIdiomaSalvo() {
        Abrir(false);
        var tela = Linhas("clicar ingles", "clicar jogar");
        Assert.Contains("titulo: WOULD YOU RATHER NARUTO", tela);
        Assert.Contains("enunciado: What would you rather?", tela);
        Assert.Contains("respostaB: " + Achar<Database>().database[0].perguntaIdioma[1].respostaB, tela);
        Assert.NotNull(Achar<Componentes>().soundManager);
    }

    [Fact]
    public void Votar_MostraComoTodosVotaram() {
        Abrir();
        var tela = Linhas("clicar jogar", "clicar botaoA");
        Assert.Contains("selecionadoA:", tela);
        // The first vote on a fresh server gives 1 and 0, so the shares are 100% and 0%.
        Assert.Contains("porcentagemA: 100%", tela);
        Assert.Contains("votosA: 1 votes", tela);
        Assert.Contains("porcentagemB: 0%", tela);
        Assert.Contains("[som] clique", saida.ToString());
        Assert.Contains("[som] resultado", saida.ToString());
        Assert.Equal(GamePhase.Resposta, Achar<GameManager>().gamePhase);
    }

    [Fact]
    public void Proxima_LimpaOResultadoEVoltaAPrimeira() {
        Abrir();
        // The second click, made while the result is showing, moves on to the next question.
        var tela = Linhas("clicar jogar", "clicar botaoA", "clicar botaoA");
        Assert.DoesNotContain("%", tela);
        Assert.Contains("respostaA: " + Achar<Database>().database[1].perguntaIdioma[0].respostaA, tela);
        Assert.DoesNotContain("intersticial", saida.ToString());
        Linhas("clicar botaoB", "clicar botaoB");
        // The interstitial is expected only after the second move to the next question, not after
        // the first.
        Assert.Contains("[anúncios] intersticial mostrado", saida.ToString());
        Linhas("clicar botaoA", "clicar botaoA");
        // With three questions, the third move to the next question wraps the index back to 0.
        Assert.Equal(0, Achar<GameManager>().perguntaAtual);
    }

    [Fact]
    public void ServidorFora_MostraOErroEInsiste() {
        Abrir(false);
        Assert.Contains("carregando: Sem conexão, tentando de novo...", Linhas("clicar jogar", "clicar botaoA"));
        Ligar();
        // An empty line runs frames only, which lets the retrying request reach the server that
        // has just started.
        var tela = Linhas("");
        Assert.Contains("porcentagemA: 100%", tela);
        Assert.DoesNotContain("carregando:", tela);
        // The error text shares its Text with the loading message, so after a success that Text
        // shows the loading text again.
        Assert.Equal("Carregando...", Achar<Idioma>().erroConfig.texto.text);
    }

    [Fact]
    public void Teclas_ReenviamOVotoELeemAsContagens() {
        Abrir();
        Linhas("clicar jogar", "clicar botaoA");
        // Key 2 sends a B vote, so the counts become 1 and 1, which is 50% each.
        Assert.Contains("porcentagemB: 50%", Linhas("tecla 2"));
        var tela = Linhas("tecla 3");
        Assert.Contains("votosA: 1 votes", tela);
        Assert.Contains("votosB: 1 votes", tela);
        Linhas("tecla 7");
        Assert.Equal(GamePhase.Pergunta, Achar<GameManager>().gamePhase);
    }

    [Fact]
    public void Hud_PorcentagensEDestaque() {
        Abrir(false);
        Linhas("clicar jogar");
        var hud = Achar<HUD>();
        hud.Resultado("1", "2");
        // The votes 1 and 2 give 1/3 and 2/3, which are shown as 33% and 67%.
        Assert.Equal(("33%", "67%"), (hud.botaoA.textPercent.text, hud.botaoB.textPercent.text));
        hud.Resultado("0", "0");
        // A total of zero gives 0% on both sides.
        Assert.Equal(("0%", "0%"), (hud.botaoA.textPercent.text, hud.botaoB.textPercent.text));
        hud.ResetarBotoes("N", true);
        Assert.False(hud.botaoA.bgSelecionado.activeSelf || hud.botaoB.bgSelecionado.activeSelf);
        hud.ResetarBotoes("B", true);
        Assert.True(hud.botaoB.bgSelecionado.activeSelf && !hud.botaoA.bgSelecionado.activeSelf);
    }

    [Fact]
    public void ShuffleDatabase_MantemTodasAsPerguntas() {
        // Twenty distinct ids; sorting them after the shuffle checks that none were lost or
        // duplicated.
        var perguntas = Enumerable.Range(0, 20).Select(i => new PerguntaIdioma { perguntaID = i }).ToList();
        Database.ShuffleDatabase(perguntas);
        Assert.Equal(Enumerable.Range(0, 20), perguntas.Select(p => p.perguntaID).OrderBy(i => i));
    }
}
