/*
 * Handles the question-submission screen. It toggles the screen's animations, enables the send
 * button once the form is filled, and posts the form to a server script in a coroutine while a
 * loading overlay is shown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PHPOpen : MonoBehaviour {

	public string enviarPerguntaURL = "http://203.0.113.10/PrefereNaruto/enviarPergunta.php?";

    public Propaganda propaganda;
	public EasyTween animacaoPrincial;
	public EasyTween animacaoEnviarPergunta;
    public IdiomaManager idiomaManager;

	public InputField inputName;
	public InputField inputPergunta;
	public InputField inputAlternativeA;
	public InputField inputAlternativeB;
    public GameObject telaLoading;
    public Button botaoEnviar;

	public void TrocarTela (string telaName) {
		// Only this screen name has an effect; other names are ignored.
		if (telaName == "EnviarPergunta") {
			animacaoEnviarPergunta.OpenCloseObjectAnimation();
			animacaoPrincial.OpenCloseObjectAnimation();
		}
	}

	public void LiberarEnviarPergunta () {
		// Each of the four fields needs at least two characters before sending is allowed.
		botaoEnviar.interactable = inputName.text.Length > 1 && inputPergunta.text.Length > 1 && inputAlternativeA.text.Length > 1 && inputAlternativeB.text.Length > 1;
	}

	public void EnviarPergunta () {
        telaLoading.SetActive(true);
        StartCoroutine(enviarPergunta());
		
	}

	IEnumerator enviarPergunta () {

		WWWForm form = new WWWForm ();
		form.AddField ("pergunta", inputPergunta.text);
		form.AddField ("respostaA", inputAlternativeA.text);
		form.AddField ("respostaB", inputAlternativeB.text);
		form.AddField ("author", inputName.text);
		form.AddField ("idioma", idiomaManager.idiomaID);

		WWW www = new WWW(enviarPerguntaURL, form);
		// Suspends until the request finishes; the overlay is hidden and the ads are shown
		// afterwards, whatever the response.
		yield return www;
		print(www.text);
        telaLoading.SetActive(false);
        propaganda.ShowDefaultAds();
	}


}
