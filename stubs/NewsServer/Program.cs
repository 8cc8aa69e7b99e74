// Stands in for the game's news server, which can't be had here: answers every GET with the text
// of news.txt beside it. Its prefix takes any host, so it also answers a request sent to it as to
// a proxy (GET http://host/path), which is how http_proxy points the news address here.
// Usage: NewsServer [port], 8089 by default.
using System;
using System.IO;
using System.Net;
using System.Text;

int port = args.Length > 0 ? int.Parse(args[0]) : 8089;
HttpListener listener = new HttpListener();
listener.Prefixes.Add("http://+:" + port + "/");
listener.Start();
Console.WriteLine("News server listening on port " + port);
while (true) {
	HttpListenerContext context = listener.GetContext();
	Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url);
	byte[] body = Encoding.UTF8.GetBytes(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "news.txt")));
	context.Response.ContentType = "text/plain; charset=utf-8";
	context.Response.OutputStream.Write(body);
	context.Response.Close();
}
