/*
 * Localizes a scene's fixed texts. Start reads the saved language index, UpdateIdioma fills the
 * listed texts and the title, and SetIdioma saves a new choice and reapplies it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class IdiomaManager : MonoBehaviour {

    public Scene scene;

	public int idiomaID;

	public List<Text> textIdioma = new List<Text>();
	public List<TituloIdioma> tituloIdioma = new List<TituloIdioma>();

	public Text titulo;
	public Text enviarPerguntaTxt;
	public Text tituloEnviarPergunta;

	private void Start () {
		idiomaID = PlayerPrefs.GetInt("idiomaID");
		UpdateIdioma ();
	}

	private void UpdateIdioma () {
		for (int i=0; i < textIdioma.Count; i++) {
			// textIdioma and each entry's tituloIdioma are parallel lists, so every language entry
			// needs at least as many strings as there are texts.
			textIdioma[i].text = tituloIdioma[idiomaID].tituloIdioma[i];
		}
		// Only ids 0 to 3 have a title; any other id leaves the title and the send-question texts
		// as they were.
		if (idiomaID == 0) {
			titulo.text = "O QUE VOCÊ PREFERE NARUTO";
            // The send-question texts are only touched in the Menu scene.
            if (scene == Scene.Menu) {
                enviarPerguntaTxt.text = "Enviar Pergunta";
                tituloEnviarPergunta.text = "Pergunta";
            }
		}
		else if (idiomaID == 2) {
			titulo.text = "¿QUÉ PREFIERES? NARUTO";
            if (scene == Scene.Menu) {
                enviarPerguntaTxt.text = "Enviar pregunta";
                tituloEnviarPergunta.text = "Pregunta";
            }
		}		
		else if (idiomaID == 1) {
			titulo.text = "WOULD YOU RATHER NARUTO";
            if (scene == Scene.Menu) {
                enviarPerguntaTxt.text = "Send Question";
                tituloEnviarPergunta.text = "Question";
            }
		}
        else if (idiomaID == 3) {
            titulo.text = "WüRDEST DU LIEBER";
            if (scene == Scene.Menu) {
                enviarPerguntaTxt.text = "Frage senden";
                tituloEnviarPergunta.text = "Frage";
            }
        }
	}

	public void SetIdioma (int id) {
		// Saved under the key that Idioma also reads, so the choice carries into other scenes.
		PlayerPrefs.SetInt("idiomaID", id);
		idiomaID = id;
		UpdateIdioma();
	}

    public void LoadLevel() {
        Application.LoadLevel(2);
    }

    public void OpenURL(string URL) {
        Application.OpenURL(URL);
    }
}

[System.Serializable]
public class TituloIdioma {
	public string idioma;
	public List<string> tituloIdioma = new List<string>();
}
