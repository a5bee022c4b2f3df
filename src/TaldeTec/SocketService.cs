/*
 * Keeps one BestHTTP WebSocket to the server, authenticated by the user token in the query string.
 * Connect sets the host and port and then calls TryWebSocket. TryWebSocket replaces any previous
 * socket, first detaching its handlers. Errors start a repeating timer that calls TryWebSocket
 * again, and a successful open stops that timer. Received messages are passed to SocketHelper, and
 * sending happens only while the socket is open.
 */
using System;
using BestHTTP;
using BestHTTP.WebSocket;
using FensaBex.Common;
using Newtonsoft.Json;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

namespace TaldeTec
{
public class SocketService : SocketServiceBase
{
    public static SocketService Instance;

    protected WebSocket ws;

    /// <summary>
    /// These host and port values are used until a Connect overload replaces them.
    /// </summary>
    private string ipString = "192.168.1.129";
    private int port = 2346;

    /// <summary>
    /// The reconnect timer fires every intervalTime for at most repeatTime ticks.
    /// </summary>
    private float intervalTime = 10;
    private int repeatTime = 10;
    private Timer timer;

    [Inject] public UserService UserService { get; set; }

    public override void Setup()
    {
        base.Setup();
        Instance = this;
    }

    public void Connect(string ipString, int port)
    {
        this.ipString = ipString;
        this.port = port;

        TryWebSocket();
    }

    public void Connect()
    {
        ipString = UrlHelper.GetSocketIp();
        port = UrlHelper.GetSocketPort();

        TryWebSocket();
    }

    public void TryWebSocket()
    {
        // This check reads the token from the static UserService.Instance, not the injected
        // property. Without a token no socket is created and ws keeps its previous value.
        if (String.IsNullOrEmpty(UserService.Instance.Token))
        {
            UnityEngine.Debugger.LogWarning("尚未登录不能连接发送Socket！");
            return;
        }
        Uri uri = new Uri("ws://" + ipString+":"+port+ "?token="+UserService.Instance.Token);
        // Handlers are removed before closing, so the old socket's close or error callbacks can no
        // longer reach this service or trigger a reconnect.
        if (this.ws != null)
        {
            this.ws.OnOpen -= OnOpen;
            this.ws.OnMessage -= OnMessageReceived;
            this.ws.OnError -= OnError;
            this.ws.OnClosed -= OnClosed;
            Close();
        }
        this.ws = new WebSocket(uri);

        ws.OnOpen += OnOpen;
        ws.OnMessage += OnMessageReceived;
        ws.OnError += OnError;
        ws.OnClosed += OnClosed;
        ws.Open();
    }

    private void OnOpen(WebSocket ws)
    {
        UnityEngine.Debugger.Log("socket connected");
        // A successful open returns the reconnect timer, ending any retry loop.
        RemoveTimer();
    }

    private void OnMessageReceived(WebSocket ws, string message)
    {
        if (ws.State == WebSocketStates.Open)
        {
            // The host and port are passed along with the text so SocketHelper can tell which
            // connection it came from.
            SocketHelper.Instance.GetRecvStr(ipString, port, message);
        }
    }

    /// <summary>
    /// A normal close only detaches handlers and does not reconnect; only OnError starts the retry
    /// timer.
    /// </summary>
    private void OnClosed(WebSocket ws, UInt16 code, string message)
    {
        if (ws != null)
        {
            ws.OnOpen -= OnOpen;
            ws.OnMessage -= OnMessageReceived;
            ws.OnError -= OnError;
            ws.OnClosed -= OnClosed;
        }
    }

    private void OnApplicationQuit()
    {
        if (ws != null)
        {
            Close();
            ws = null;
        }
    }

    protected override void OnDestroy()
    {
        if (ws != null)
        {
            Close();
            ws = null;
        }
    }

    /// <summary>
    /// Each error restarts the retry loop from scratch.
    /// </summary>
    private void OnError(WebSocket ws, Exception ex)
    {
        UnityEngine.Debugger.Log(ex.ToString());

        ReConnect();
    }

    /// <summary>
    /// Data sent while the socket is not open is dropped. Connect must have created ws first,
    /// because ws is read without a null check.
    /// </summary>
    public void Send(string data)
    {
        if (ws.State == WebSocketStates.Open)
        {
            ws.Send(data);
        }
    }

    /// <summary>
    /// The object is serialized with Json.NET only when the socket is open.
    /// </summary>
    public void Send(object obj)
    {
        if (ws.State == WebSocketStates.Open)
        {
            var json = JsonConvert.SerializeObject(obj);

            ws.Send(json);
        }
    }

    /// <summary>
    /// Only an open socket is closed, so a socket that is still connecting is left as it is.
    /// </summary>
    public void Close()
    {
        if (ws.State == WebSocketStates.Open)
        {
            ws.Close();
        }
    }

    /// <summary>
    /// RemoveTimer always leaves timer null, so the check below always passes and each call borrows
    /// a fresh timer.
    /// </summary>
    public void ReConnect()
    {
        RemoveTimer();

        if (this.timer == null)
        {
            // TryWebSocket runs on each tick until the ticks run out or OnOpen returns the timer.
            this.timer = TimerManager.Instance.BorrowTimer(intervalTime, repeatTime);
            timer.onTimer += TryWebSocket;
            timer.Play();
        }
    }

    private void RemoveTimer()
    {
        if (timer != null)
        {
            TimerManager.Instance.ReturnTimer(timer);
            timer = null;
        }
    }
}

/// <summary>
/// Holds the envelope fields status, message, mode, data and code, with data left untyped.
/// </summary>
public class SocketDataDto
{
    public bool status { get; set; }
    public string message { get; set; }
    public string mode { get; set; }
    public object data { get; set; }
    public int code { get; set; }
}

}
