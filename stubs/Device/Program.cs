// The start here: plays the device for the app. It starts the content service stand-in on a free
// loopback port, points the app's network layer at it, boots the app through the Android
// stand-in's Host, prints the screen, then reads commands and prints the screen after each.
using System;
using System.IO;
using System.Linq;
using Android.Hosting;
using Shared.Core.Infrastructure.Networking;

var market = "en-us";
var widthDp = 411;
var tablet = false;
var data = Path.Combine(Path.GetTempPath(), "community-hub-device");
for (var i = 0; i < args.Length; i++)
{
    switch (args[i])
    {
        case "--market": market = args[++i]; break;
        case "--width-dp": widthDp = int.Parse(args[++i]); break;
        case "--tablet": tablet = true; break;
        case "--data": data = args[++i]; break;
        default:
            Console.Error.WriteLine("usage: Device [--market xx-yy] [--width-dp N] [--tablet] [--data DIR]");
            return 2;
    }
}

using var server = new ContentServer.ContentServer().Start();
Environment.SetEnvironmentVariable(NetworkManager.ContentApiBaseVariable, server.BaseUrl);
var host = new Host(market, widthDp, tablet, data);
host.Boot(typeof(Shared.Android.MainApplication).Assembly, Path.Combine(AppContext.BaseDirectory, "Resources"));
Console.Write(host.Screen());
Console.WriteLine("commands: tap TEXT | menu | search TEXT | open URL | back | scroll | link URL | popup URL | download URL | video | video end | offline | online | screen | quit");

string line;
while ((line = Console.ReadLine()) != null)
{
    var command = line.Trim().Split(' ', 2);
    var argument = command.Length > 1 ? command[1].Trim() : string.Empty;
    string message = null;
    switch (command[0])
    {
        case "": continue;
        case "quit": return 0;
        case "tap": message = host.Tap(argument); break;
        case "menu": message = host.OpenMenu(); break;
        case "search": message = host.Search(argument) ? null : "no search field on this screen"; break;
        case "open": host.OpenUrl(argument); break;
        case "back": host.Back(); break;
        case "scroll": host.Scroll(); break;
        case "link" or "popup" or "download" or "video" when host.WebView == null: message = "no web page on this screen"; break;
        case "link": host.Do(() => host.WebView.ClickLink(argument)); break;
        case "popup": host.Do(() => host.WebView.OpenWindow(argument, true)); break;
        case "download": host.Do(() => host.WebView.StartDownload(argument, null, MimeTypeOf(argument))); break;
        case "video" when argument == "end": host.Do(() => host.WebView.ExitFullScreen()); break;
        case "video": host.Do(() => host.WebView.EnterFullScreen()); break;
        case "offline": host.IsOnline = false; break;
        case "online": host.IsOnline = true; break;
        case "screen": break;
        default: message = "unknown command: " + command[0]; break;
    }

    if (message != null)
    {
        Console.WriteLine("! " + message);
    }

    Console.Write(host.Screen());
}

return 0;

// A file link's MIME type from its name, as a web server would send it.
static string MimeTypeOf(string url) => Path.GetExtension(url.Split('?', '#')[0]).ToLowerInvariant() switch
{
    ".pdf" => "application/pdf",
    ".zip" => "application/zip",
    ".txt" => "text/plain",
    ".png" => "image/png",
    ".jpg" or ".jpeg" => "image/jpeg",
    _ => "application/octet-stream",
};
