/*
 * Applies the saved language at Start to each listed text, and to the error text on request.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Idioma : MonoBehaviour {

    public Componentes componentes;
    public int idiomaID;
    public List<Traducao> traducoes = new List<Traducao>();
    public Traducao erroConfig;

    private void Awake () {
		// Read in Awake so that Start already has it; an unset key gives language 0.
		idiomaID = PlayerPrefs.GetInt("idiomaID");
	}
	public void Start () {
		for (int i=0; i < traducoes.Count; i++) {
			traducoes[i].TrocarTexto(idiomaID);
		}
	}

    public void Erro () {
        erroConfig.TrocarTexto(idiomaID);
    }
}

[System.Serializable]
public class Traducao {
    public Text texto;
    public List<string> traducoes;

    public void TrocarTexto(int idiomaID) {
        texto.text = traducoes[idiomaID];
    }
}
