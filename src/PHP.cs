/*
 * Posts a vote (question index and choice) as a form to a web endpoint, reads the vote totals for
 * A and B from the JSON reply, shows them on the HUD and moves the game to the answer phase. An
 * empty reply shows an error and retries one second later with the stored vote, repeating until a
 * reply arrives.
 */
using System.Collections;
using LitJson;
using UnityEngine;

public class PHP : MonoBehaviour
{
    public int _perguntaIndex;
    public string _escolhaAouB;

    private bool erro;

    public Componentes componentes;
    public string URL = "http://203.0.113.10/PrefereNaruto/porcentagem.php";

    public void DownloadSetInfo(int perguntaIndex, string escolhaAouB)
    {
        // Stored so the retry coroutine and the keyboard shortcuts can resend the same vote.
        _perguntaIndex = perguntaIndex;
        _escolhaAouB = escolhaAouB;

        StartCoroutine(downloadSetInfo(perguntaIndex, escolhaAouB));

        componentes.hud.BaixandoInformacoes();
    }

    IEnumerator downloadSetInfo(int perguntaIndex, string escolhaAouB)
    {
        WWWForm form = new WWWForm();

        form.AddField("votoIndex", perguntaIndex);
        form.AddField("value", escolhaAouB);

        WWW www = new WWW(URL, form);

        yield return www;

        var result = www.text;
        print(www.text);

        // An empty body counts as failure; erro lets the next successful reply restart the
        // language component once.
        if (result == string.Empty)
        {
            erro = true;
            Error();

            yield break;
        }

        if (erro)
        {
            componentes.idioma.Start();
            erro = false;
        }
        
        // Expects a JSON array whose first element holds votos_A and votos_B.
        JsonData data = JsonMapper.ToObject(result);

        string votosA = data[0]["votos_A"].ToString();
        string votosB = data[0]["votos_B"].ToString();

        componentes.hud.Resultado(votosA, votosB);
        componentes.gameManager.gamePhase = GamePhase.Resposta;
    }

    private void Update()
    {
        Keyboard();
    }

    private void Keyboard()
    {
        // Keys 1, 2 and 3 resend a vote for the current question as A, B or N.
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            DownloadSetInfo(_perguntaIndex, "A");
        }

        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            DownloadSetInfo(_perguntaIndex, "B");
        }

        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            DownloadSetInfo(_perguntaIndex, "N");
        }
    }

    private void Error()
    {
        componentes.idioma.Erro();
        StartCoroutine("error");
    }

    IEnumerator error()
    {
        yield return new WaitForSeconds(1);
        StartCoroutine(downloadSetInfo(_perguntaIndex, _escolhaAouB));
        print("eai");
    }
}
