/*
 * Serializable value type holding two strings; a default instance leaves both null.
 */
using System;

[Serializable]
public struct Pergunta
{
    public string respostaA;
    public string respostaB;
}
