/*
 * Holds the question list, where each entry carries one Pergunta per language, and shuffles it in
 * place once at Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class Database : MonoBehaviour {

    public Componentes componentes;

	public List<PerguntaIdioma> database = new List<PerguntaIdioma>();

	public static void ShuffleDatabase(List<PerguntaIdioma> perguntas) {
		for (int i = 0; i < perguntas.Count; i++) {
			PerguntaIdioma tmp = perguntas[i];
			// Random.Range with ints excludes the upper bound, so r falls in i..Count-1, which
			// makes this a Fisher–Yates shuffle.
			int r = Random.Range(i, perguntas.Count);
			perguntas[i] = perguntas[r];
			perguntas[r] = tmp;
		}
	}
	
	private void Start () {
		ShuffleDatabase(database);
	}
}

[System.Serializable]
public class PerguntaIdioma {
	public string perguntaRef;
	public int perguntaID;
	public List<Pergunta> perguntaIdioma;
}
