/*
 * Drives the question loop. NovaPergunta shows the current database entry in the chosen language.
 * A tap during the Pergunta phase marks the chosen button and sends the vote. A tap during the
 * Resposta phase clears the results and advances.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public GamePhase gamePhase;
    public Componentes componentes;
    public int perguntaAtual;
	private int propagandaCount;

    public int perguntaID;

	public void Resposta(string resposta) {
        
        componentes.soundManager.PlaySound(0);
        if (gamePhase == GamePhase.Pergunta) {
         	componentes.hud.ResetarBotoes(resposta, true);
            componentes.php.DownloadSetInfo(perguntaID, resposta);
        }

        else if (gamePhase == GamePhase.Resposta) {
            componentes.hud.ResetarBotoes(resposta, false);
			ProximaEtapa();
        }
	}
    public void ProximaEtapa() {
        componentes.hud.ResetarResultado();
        // Wraps to the first question after the last; with 5 entries, index 4 goes back to 0.
        if (perguntaAtual < (componentes.database.database.Count - 1))  { perguntaAtual++; } else { perguntaAtual = 0; }
        NovaPergunta();
    }

    public void NovaPergunta() {
        gamePhase = GamePhase.Pergunta;
        PerguntaIdioma pergunta = componentes.database.database[perguntaAtual];
        perguntaID = pergunta.perguntaID;
        componentes.hud.Pergunta(pergunta.perguntaIdioma[componentes.idioma.idiomaID]);
		propagandaCount++;
		// The counter rises on every question, including the one shown at Start, so an
		// interstitial ad appears every third question.
		if (propagandaCount>= 3) {
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
			propagandaCount = 0;
		}
    }

    private void Update() {
        if(Input.GetKeyDown(KeyCode.Alpha7)) {
            NovaPergunta();
        }
    }
	private void Start () {
        NovaPergunta();
	}
}
