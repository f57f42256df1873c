// Remplaçant (stub) du serveur de mises à jour softwares.zaldaro.example, qui ne peut pas être
// joint : il permet d'essayer ClassUpdate.CheckForUpdatesAsync. Il répond seulement à
// GET /update.php?ID=N par [VERSION]v[/VERSION], v étant la version publiée pour le logiciel N,
// donnée au démarrage dans la configuration (par exemple --Versions:9=1.0.0.1).
// Un ID sans version publiée répond 404.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

WebApplication app = WebApplication.CreateBuilder(args).Build();

app.MapGet("/update.php", (int ID) =>
{
    string version = app.Configuration["Versions:" + ID.ToString()];
    if (string.IsNullOrEmpty(version))
        return Results.NotFound();    // Aucune version publiée pour ce logiciel
    return Results.Text("[VERSION]" + version + "[/VERSION]");
});

app.Run();
