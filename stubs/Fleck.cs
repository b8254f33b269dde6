// Stand-in for the Fleck WebSocket server, which NuGet does not serve here: only the members
// that the print service calls, handing the protocol on to WebSocketSharp-netstandard's server.
namespace Fleck
{
    using System;
    using System.Net;
    using WebSocketSharp;
    using WebSocketSharp.Server;

    public interface IWebSocketConnection
    {
        Action OnOpen { get; set; }
        Action OnClose { get; set; }
        Action<string> OnMessage { get; set; }
        /// <summary>
        /// This stub's Send returns nothing, while Fleck's returns a Task.
        /// </summary>
        void Send(string message);
        void Close();
    }

    public class WebSocketServer : IDisposable
    {
        private readonly WebSocketSharp.Server.WebSocketServer server;

        /// <param name="location">Such as ws://0.0.0.0:10606.</param>
        public WebSocketServer(string location)
        {
            Uri uri = new Uri(location);
            server = new WebSocketSharp.Server.WebSocketServer(IPAddress.Parse(uri.Host), uri.Port);
        }

        /// <summary>Listens; config is called for each new connection before it opens.</summary>
        public void Start(Action<IWebSocketConnection> config)
        {
            // Only the root path is served here, so a client asking for another path is refused;
            // Fleck accepts any path.
            server.AddWebSocketService<Behavior>("/", behavior => config(behavior.Connection));
            server.Start();
        }

        public void Dispose()
        {
            server.Stop();
        }

        private class Connection : IWebSocketConnection
        {
            public WebSocket Socket;
            public Action OnOpen { get; set; }
            public Action OnClose { get; set; }
            public Action<string> OnMessage { get; set; }

            public void Send(string message)
            {
                Socket.Send(message);
            }

            public void Close()
            {
                Socket.Close();
            }
        }

        private class Behavior : WebSocketBehavior
        {
            public readonly Connection Connection = new Connection();

            protected override void OnOpen()
            {
                Connection.Socket = Context.WebSocket;
                Connection.OnOpen?.Invoke();
            }

            protected override void OnMessage(MessageEventArgs e)
            {
                Connection.OnMessage?.Invoke(e.Data);
            }

            protected override void OnClose(CloseEventArgs e)
            {
                Connection.OnClose?.Invoke();
            }
        }
    }
}
