// Stand-in for the time server LifeManager asks (its clock URL cannot be had): a small HTTP server
// that answers every GET with the current time as yyyyMMddHHmmss. The URL in the game stays as it
// is; a proxy setting points it here, for example http_proxy=http://127.0.0.1:8123 for the
// player's run.
//   dotnet run --project stubs/TimeServer -- [port]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public static class TimeServer
{
	public static int Main(string[] args)
	{
		TcpListener listener = Start(args.Length > 0 ? int.Parse(args[0]) : 8123);
		Console.WriteLine("Time server on " + listener.LocalEndpoint);
		Thread.Sleep(Timeout.Infinite);
		return 0;
	}

	/// <summary>Listens on this machine; stopping the listener ends the server.</summary>
	public static TcpListener Start(int port)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Task.Run(() => Serve(listener));
		return listener;
	}

	private static async Task Serve(TcpListener listener)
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
			_ = Task.Run(() => Answer(client));
		}
	}

	private static void Answer(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			StreamReader reader = new StreamReader(stream, Encoding.ASCII);
			string line;
			while (!string.IsNullOrEmpty(line = reader.ReadLine()))
			{
			}
			string body = DateTime.Now.ToString("yyyyMMddHHmmss");
			byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
			stream.Write(answer, 0, answer.Length);
		}
	}
}
