// Stand-in for the game's cross-promotion server: a small HTTP server on 127.0.0.1 at the port it is given. It answers the
// banner request with "imageAddress|link" from banner.txt beside it, and serves the image that address names. Requests come
// in proxy form (the full address) or as plain paths.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public class CrossServer
{
	TcpListener listener;
	string dir;

	public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

	public CrossServer(int port, string dir)
	{
		this.dir = dir;
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Task.Run(Accept);
	}

	public void Stop()
	{
		listener.Stop();
	}

	async Task Accept()
	{
		while (true) {
			TcpClient client;
			try {
				client = await listener.AcceptTcpClientAsync();
			} catch (Exception e) when (e is ObjectDisposedException || e is SocketException) {
				return;
			}
			_ = Task.Run(() => Serve(client));
		}
	}

	void Serve(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream()) {
			StreamReader reader = new StreamReader(stream, Encoding.ASCII);
			string[] request = (reader.ReadLine() ?? string.Empty).Split(' ');
			if (request.Length < 2) return;
			while (!string.IsNullOrEmpty(reader.ReadLine())) { }
			string target = request[1];
			byte[] body = Answer(target, out string type);
			string status = body == null ? "404 Not Found" : "200 OK";
			byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + (body == null ? 0 : body.Length) + "\r\nConnection: close\r\n\r\n");
			stream.Write(head, 0, head.Length);
			if (body != null) stream.Write(body, 0, body.Length);
			Console.Error.WriteLine("cross server: GET " + target + " " + status);
		}
	}

	byte[] Answer(string target, out string type)
	{
		string path = Uri.TryCreate(target, UriKind.Absolute, out Uri uri) ? uri.AbsolutePath : target.Split('?')[0];
		string info = File.ReadAllText(Path.Combine(dir, "banner.txt")).Trim();
		string image = info.Split('|')[0];
		image = image.Substring(image.LastIndexOf('/') + 1);
		type = "text/plain";
		if (path.EndsWith("/" + image)) {
			type = "image/" + Path.GetExtension(image).TrimStart('.');
			return File.ReadAllBytes(Path.Combine(dir, image));
		}
		return path.StartsWith("/cross/") ? Encoding.UTF8.GetBytes(info) : null;
	}

	public static void Main(string[] args)
	{
		CrossServer server = new CrossServer(int.Parse(args[0]), AppContext.BaseDirectory);
		Console.Error.WriteLine("cross server: listening on 127.0.0.1:" + server.Port);
		Thread.Sleep(Timeout.Infinite);
	}
}
