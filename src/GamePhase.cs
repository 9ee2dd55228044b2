/// <summary>
/// Two game phases; Pergunta is the zero value, so an unset field reads as Pergunta.
/// </summary>
public enum GamePhase
{
    Pergunta,
    Resposta
}
