/*
 * Updates the two answer buttons and the download overlay. Pergunta fills the answer texts,
 * Resultado turns vote counts into percentages, and the reset methods clear the texts between
 * questions.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUD : MonoBehaviour {

    public Componentes componentes;

    public GameObject telaDeDownload;
    public BotaoConfig botaoA;
    public BotaoConfig botaoB;

    public void BaixandoInformacoes() {
        telaDeDownload.SetActive(true);
    }

    public void InformacoesBaixadas() {
		telaDeDownload.SetActive (false);
	}
    public void NovaPergunta() {
        telaDeDownload.SetActive(false);
    }

    public void Resultado (string votoA, string votoB) {
        componentes.soundManager.PlaySound(1);
        // The vote strings go through int.Parse, which throws on non-numeric text.
        int votos = int.Parse(votoA) + int.Parse(votoB);
        int _votoA = int.Parse(votoA);
        int _votoB = int.Parse(votoB);

        // Integer division truncates and B takes the remainder, so the pair sums to 100; votes of
        // 1 and 2 give 33% and 67%, and no votes gives 0% for both.
        int percentA = votos > 0 ? (_votoA * 100) / votos : 0;
        int percentB = votos > 0 ? 100 - percentA : 0;

		botaoA.Resultado (percentA, votoA);
		botaoB.Resultado (percentB, votoB);
        InformacoesBaixadas();
    }

    public void ResetarResultado () {
    	botaoA.ResetAll ();
    	botaoB.ResetAll ();
    }

    public void ResetarBotoes (string resposta, bool arg) {
        // Only "A" or "B" marks a button; any other string changes nothing.
        if (resposta == "A") { 
    		botaoA.ResetButton (arg);
    	}
    	else if (resposta == "B"){
    		botaoB.ResetButton (arg);
    	}
    }

    public void Pergunta (Pergunta pergunta) {
        botaoA.PerguntaInicio(pergunta.respostaA);
        botaoB.PerguntaInicio(pergunta.respostaB);

        NovaPergunta();
    }

}

[System.Serializable]
public class BotaoConfig {

	public Text textPergunta;
	public Text textPercent;
	public Text textVotos;
	public Text textPerguntaFinal;
    public GameObject bgSelecionado;

    public void PerguntaInicio (string message) {
        textPergunta.text = message;
        bgSelecionado.SetActive(false);
    }
    public void Resultado (int percent, string votos) {
        textPercent.text = percent + "%";
        textVotos.text = votos + " votes";
		// The answer text moves into textPerguntaFinal and the live label is cleared for the
		// result view.
		textPerguntaFinal.text = textPergunta.text;
        textPergunta.text = string.Empty;
    }
    /// <summary>
    /// Clears the text only; the selection background stays until PerguntaInicio hides it.
    /// </summary>
    public void ResetAll() {
        textPergunta.text = string.Empty;
        textPercent.text = string.Empty;
        textVotos.text = string.Empty;
        textPerguntaFinal.text = string.Empty;
    }
    public void ResetButton (bool arg) {
        bgSelecionado.SetActive(true);
    }
}
