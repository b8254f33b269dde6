namespace WebSocketService;

using Fleck;
using IxsaTix;
using IxsaTix.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;

/// <summary>
/// WebSocket server that receives commands from web pages and runs label jobs through one shared
/// label form.
/// </summary>
internal class PrintWebSocketService
{
    /// <summary>
    /// Stays false until the label form is built; GetLabelForm checks it to avoid building a second
    /// one.
    /// </summary>
    private bool isLabelFormReady;
    private Fleck.WebSocketServer server;
    /// <summary>
    /// Holds commands in order, so each job runs only after the one before it finishes.
    /// </summary>
    private Queue<PrintWebSocketService.QueuedCommand> commandQueue;
    /// <summary>
    /// Connections currently open, tracked by the service.
    /// </summary>
    private List<IWebSocketConnection> connections;
    private frmLabel labelForm;
    private AppDomain appDomain;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public PrintWebSocketService()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Start(int port = 10606)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Stop()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnMessage(IWebSocketConnection socket, string message)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ProcessQueue()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HandlePrint(CommandEntity command, IWebSocketConnection socket)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HandlePreview(CommandEntity command, IWebSocketConnection socket)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private DataTable BuildDataTable(CommandEntity command)
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SendPrinterList(IWebSocketConnection socket)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private frmLabel GetLabelForm()
    {
      if (!this.isLabelFormReady)
      {
        frmLabel frmReport = new frmLabel();
        this.RunLabelForm(frmReport);
      }
      return this.labelForm;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool CheckCommand(string commandType)
    {
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Reset()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RunLabelForm(object state)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SendSettings(IWebSocketConnection socket)
    {
    }

    /// <summary>
    /// A received command saved along with the socket its reply goes back to.
    /// </summary>
    public class QueuedCommand
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      public QueuedCommand()
      {
      }

      public IWebSocketConnection Socket
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set;
      }

      public CommandEntity Data
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set;
      }

      public string CommandType
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set;
      }
    }
}
