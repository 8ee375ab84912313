// A plain stand-in for the plant's MES server, which can't be had here; it is not the real MES.
// It writes each request it receives (path and body) to its output and answers a well-formed JSON
// body with {"Code":0,"Message":...} naming what it received, any other body with Code 1.
// Listens on 127.0.0.1:9200, or on the URL given with --urls.
using System.Text.Json;

var builder = WebApplication.CreateBuilder(args);
builder.Logging.SetMinimumLevel(LogLevel.Warning);
var app = builder.Build();
app.MapPost("/{**path}", async (HttpContext context, string path) =>
{
    string body = await new StreamReader(context.Request.Body).ReadToEndAsync();
    Console.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} /{path} {body}");
    int code = 0;
    try
    {
        JsonDocument.Parse(body).Dispose();
    }
    catch (JsonException)
    {
        code = 1;
    }
    string message = code == 0 ? $"received /{path} {body}" : $"/{path}: the body is not JSON";
    return Results.Text(JsonSerializer.Serialize(new { Code = code, Message = message }), "application/json");
});
app.Run(app.Configuration["urls"] ?? "http://127.0.0.1:9200");
