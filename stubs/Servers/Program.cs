// Stand-in for the app's servers, which cannot be had here, on this machine (127.0.0.1), over the files of one folder:
// the update server (POST /checkupdate_dialogoandroid.php: the download address of a newer app package in
// <folder>/update/, or an empty reply; GET of that address) and the Azure blob storage of the first-run resources
// (GET /<container>/<blob>: <folder>/<container>/<blob>, or 404). The app reaches it through the stand-in device's
// network (DIALOGO_NETWORK). Run: dotnet run --project stubs/Servers -- <folder> <port>
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Servers
{
    public static class Program
    {
        static readonly string[] Folders = { "update", "defaultstructures", "pacs", "dictionaries" };

        public static void Main(string[] args)
        {
            var app = Start(args[0], int.Parse(args[1]));
            Console.WriteLine("Serving " + Path.GetFullPath(args[0]) + " on " + app.Urls.First());
            app.WaitForShutdown();
        }

        /// <summary>Starts the servers on 127.0.0.1:port (0: a free port) over the files of folder; app.Urls names the address.</summary>
        public static WebApplication Start(string folder, int port)
        {
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls("http://127.0.0.1:" + port);
            var app = builder.Build();
            app.Run(ctx => Answer(ctx, folder));
            app.StartAsync().Wait();
            return app;
        }

        static async Task Answer(HttpContext ctx, string folder)
        {
            var request = ctx.Request;
            if (HttpMethods.IsPost(request.Method) && request.Path == "/checkupdate_dialogoandroid.php")
            {
                var form = await request.ReadFormAsync();
                string newer = NewerPackage(Path.Combine(folder, "update"), form["version"]);
                await ctx.Response.WriteAsync(newer == null ? "" :
                    "http://" + ctx.Connection.LocalIpAddress + ":" + ctx.Connection.LocalPort + "/update/" + Uri.EscapeDataString(newer));
                return;
            }
            string[] parts = request.Path.Value.TrimStart('/').Split('/');
            string file = parts.Length == 2 && Folders.Contains(parts[0]) ? Path.Combine(folder, parts[0], parts[1]) : null;
            if (!HttpMethods.IsGet(request.Method) || file == null || !File.Exists(file))
            {
                ctx.Response.StatusCode = 404;
                return;
            }
            ctx.Response.ContentLength = new FileInfo(file).Length;
            await ctx.Response.SendFileAsync(file);
        }

        /// <summary>The name of the app package (*.apk) in dir whose name carries the highest version above version; null if none.</summary>
        static string NewerPackage(string dir, string version)
        {
            if (!Version.TryParse(version, out var current) || !Directory.Exists(dir))
                return null;
            return Directory.GetFiles(dir, "*.apk").Select(Path.GetFileName)
                .Select(n => (name: n, match: Regex.Match(n, @"(\d+(\.\d+)+)\.apk$")))
                .Where(p => p.match.Success && Version.Parse(p.match.Groups[1].Value) > current)
                .OrderByDescending(p => Version.Parse(p.match.Groups[1].Value))
                .Select(p => p.name).FirstOrDefault();
        }
    }
}
