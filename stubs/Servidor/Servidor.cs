// Stand-in for the game's server: porcentagem.php and enviarPergunta.php, kept in memory.
// Start it bound to this machine: dotnet run --project stubs/Servidor -- --urls http://127.0.0.1:8080
public static class Servidor {
    public static WebApplication Criar(string[] args) {
        var app = WebApplication.CreateBuilder(args).Build();
        var votos = new Dictionary<string, int[]>();
        var perguntas = new List<string>();

        // A or B adds one vote to that question's count; any other value only reads the counts.
        app.MapPost("/porcentagem.php", async (HttpRequest r) => {
            var form = await r.ReadFormAsync();
            lock (votos) {
                if (!votos.TryGetValue(form["votoIndex"], out var v)) votos[form["votoIndex"]] = v = new int[2];
                if (form["value"] == "A") v[0]++;
                else if (form["value"] == "B") v[1]++;
                return $"[{{\"votos_A\":\"{v[0]}\",\"votos_B\":\"{v[1]}\"}}]";
            }
        });

        app.MapPost("/enviarPergunta.php", async (HttpRequest r) => {
            var form = await r.ReadFormAsync();
            var pergunta = $"{form["pergunta"]} A: {form["respostaA"]} B: {form["respostaB"]} ({form["author"]}, idioma {form["idioma"]})";
            Console.WriteLine("[servidor] nova pergunta: " + pergunta);
            lock (perguntas) {
                perguntas.Add(pergunta);
                return perguntas.Count.ToString();
            }
        });
        return app;
    }

    static void Main(string[] args) => Criar(args).Run();
}
