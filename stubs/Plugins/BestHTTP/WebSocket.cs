// Stand-in for BestHTTP's WebSocket (v1 API), written from the game's calls, over .NET's
// ClientWebSocket. The callbacks run on the frame loop, as BestHTTP calls them on Unity's thread.
using System;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace BestHTTP.WebSocket
{
    public enum WebSocketStates : byte { Connecting = 0, Open = 1, Closing = 2, Closed = 3, Unknown = 4 }

    public delegate void OnWebSocketOpenDelegate(WebSocket webSocket);
    public delegate void OnWebSocketMessageDelegate(WebSocket webSocket, string message);
    public delegate void OnWebSocketBinaryDelegate(WebSocket webSocket, byte[] data);
    public delegate void OnWebSocketClosedDelegate(WebSocket webSocket, UInt16 code, string message);
    public delegate void OnWebSocketErrorDelegate(WebSocket webSocket, Exception ex);

    public sealed class WebSocket
    {
        readonly Uri m_Uri;
        ClientWebSocket m_Socket;
        readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
        readonly SemaphoreSlim m_SendLock = new SemaphoreSlim(1, 1);
        // the stepped clock waits for the server's first word (its answer to the connect)
        readonly TaskCompletionSource<bool> m_FirstWord = new TaskCompletionSource<bool>();

        public event OnWebSocketOpenDelegate OnOpen;
        public event OnWebSocketMessageDelegate OnMessage;
        public event OnWebSocketBinaryDelegate OnBinary;
        public event OnWebSocketClosedDelegate OnClosed;
        public event OnWebSocketErrorDelegate OnError;

        public WebSocket(Uri uri) { m_Uri = uri; State = WebSocketStates.Unknown; }

        public WebSocketStates State { get; private set; }
        public bool IsOpen { get { return State == WebSocketStates.Open; } }

        public void Open()
        {
            State = WebSocketStates.Connecting;
            m_Socket = new ClientWebSocket();
            var connect = m_Socket.ConnectAsync(m_Uri, m_Cancel.Token);
            EngineHost.TrackIO(connect.ContinueWith(_ => { }));
            EngineHost.TrackIO(m_FirstWord.Task);
            connect.ContinueWith(t =>
            {
                if (t.IsFaulted || t.IsCanceled)
                {
                    m_FirstWord.TrySetResult(false);
                    var ex = t.Exception?.GetBaseException() ?? new Exception("WebSocket connect canceled");
                    EngineHost.Post(() => { State = WebSocketStates.Closed; OnError?.Invoke(this, ex); });
                    return;
                }
                EngineHost.Post(() => { State = WebSocketStates.Open; OnOpen?.Invoke(this); });
                Task.Run(Receive);
            });
        }

        async Task Receive()
        {
            var buffer = new byte[64 * 1024];
            var text = new StringBuilder();
            try
            {
                while (m_Socket.State == System.Net.WebSockets.WebSocketState.Open)
                {
                    var r = await m_Socket.ReceiveAsync(new ArraySegment<byte>(buffer), m_Cancel.Token).ConfigureAwait(false);
                    if (r.MessageType == WebSocketMessageType.Close)
                    {
                        var code = (ushort)(r.CloseStatus ?? WebSocketCloseStatus.NormalClosure);
                        var desc = r.CloseStatusDescription ?? "";
                        EngineHost.Post(() => { State = WebSocketStates.Closed; OnClosed?.Invoke(this, code, desc); });
                        m_FirstWord.TrySetResult(false);
                        return;
                    }
                    // Every data frame is decoded as UTF-8 text and goes to OnMessage, binary ones
                    // included, so OnBinary is never raised here; BestHTTP raises OnBinary for
                    // binary frames.
                    text.Append(Encoding.UTF8.GetString(buffer, 0, r.Count));
                    if (!r.EndOfMessage) continue;
                    var message = text.ToString();
                    text.Clear();
                    EngineHost.Post(() => OnMessage?.Invoke(this, message));
                    m_FirstWord.TrySetResult(true);
                }
            }
            catch (Exception ex)
            {
                m_FirstWord.TrySetResult(false);
                if (m_Cancel.IsCancellationRequested) return;
                EngineHost.Post(() => { State = WebSocketStates.Closed; OnError?.Invoke(this, ex); });
            }
        }

        public void Send(string message)
        {
            if (State != WebSocketStates.Open) return;
            var bytes = Encoding.UTF8.GetBytes(message);
            Task.Run(async () =>
            {
                await m_SendLock.WaitAsync().ConfigureAwait(false);
                // A failed send is dropped silently, with no OnError.
                try { await m_Socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, m_Cancel.Token).ConfigureAwait(false); }
                catch (Exception) { }
                finally { m_SendLock.Release(); }
            });
        }

        public void Close()
        {
            if (State != WebSocketStates.Open) return;
            State = WebSocketStates.Closing;
            Task.Run(async () =>
            {
                try { await m_Socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "Bye!", CancellationToken.None).ConfigureAwait(false); }
                catch (Exception) { }
                // OnClosed is raised with 1000 and "Bye!" as soon as this side's close frame is
                // sent, without waiting for the server's close answer as BestHTTP does.
                EngineHost.Post(() => { State = WebSocketStates.Closed; OnClosed?.Invoke(this, 1000, "Bye!"); });
            });
        }
    }
}
