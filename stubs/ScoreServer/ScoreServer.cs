// Stand-in for the game's score server, which can't be had: a small HTTP server on 127.0.0.1 that
// answers the four addresses the game calls under /zff_arcade_db/ and /zff_classic_db/, each
// database kept apart, in memory. The game's addresses stay as they are: it reaches this server as
// its HTTP proxy, http_proxy=http://127.0.0.1:PORT.
//   addscore.php?name=&score=&hash=  keeps the score
//   display.php                      the ten best, one "name score" a line
//   rankget.php?name=                that player's rank
//   savestats.php?...                prints the stats it gets and answers OK
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

public class ScoreServer
{
	public TextWriter log = Console.Out;
	TcpListener listener;
	Dictionary<string, List<(string name, int score)>> databases = new Dictionary<string, List<(string, int)>>
	{
		["zff_arcade_db"] = new List<(string, int)>(),
		["zff_classic_db"] = new List<(string, int)>(),
	};

	// Usage: ScoreServer [PORT]; 0 takes a free port.
	public static void Main(string[] args)
	{
		int port = new ScoreServer().Start(args.Length > 0 ? int.Parse(args[0]) : 8080);
		Console.WriteLine("score server on 127.0.0.1:" + port);
		Thread.Sleep(Timeout.Infinite);
	}

	public int Start(int port)
	{
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Task.Run(Accept);
		return ((IPEndPoint)listener.LocalEndpoint).Port;
	}

	public void Stop()
	{
		listener.Stop();
	}

	async Task Accept()
	{
		while (true)
		{
			TcpClient client;
			try
			{
				client = await listener.AcceptTcpClientAsync();
			}
			catch (Exception)
			{
				return;
			}
			_ = Task.Run(() => Serve(client));
		}
	}

	// One GET a connection; as a proxy it gets the whole address in the request line.
	void Serve(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			StreamReader reader = new StreamReader(stream);
			string[] request = (reader.ReadLine() ?? "").Split(' ');
			while (!string.IsNullOrEmpty(reader.ReadLine()))
			{
			}
			string body = request.Length < 2 ? null : Answer(new Uri(new Uri("http://localhost"), request[1]));
			byte[] content = Encoding.UTF8.GetBytes(body ?? "not found");
			string head = (body == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK") + "\r\nContent-Type: text/plain\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n";
			stream.Write(Encoding.ASCII.GetBytes(head));
			stream.Write(content);
		}
	}

	// The page's text, or null where there is no such page.
	public string Answer(Uri address)
	{
		string[] path = address.AbsolutePath.Trim('/').Split('/');
		if (path.Length != 2 || !databases.TryGetValue(path[0], out List<(string name, int score)> scores))
			return null;
		NameValueCollection query = HttpUtility.ParseQueryString(address.Query);
		lock (scores)
		{
			List<(string name, int score)> best = scores.OrderByDescending(s => s.score).ToList();
			switch (path[1])
			{
			case "addscore.php":
				scores.Add((query["name"], int.Parse(query["score"])));
				return "";
			case "display.php":
				return string.Concat(best.Take(10).Select(s => s.name + " " + s.score + "\n"));
			case "rankget.php":
				int rank = best.FindIndex(s => s.name == query["name"]) + 1;
				return rank > 0 ? "YOUR RANK: " + rank : "NOT RANKED";
			case "savestats.php":
				lock (log)
					log.WriteLine(path[0] + " stats: " + address.Query.TrimStart('?'));
				return "OK";
			}
		}
		return null;
	}
}
