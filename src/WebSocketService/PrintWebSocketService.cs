/*
 * Runs a Fleck WebSocket server that takes JSON commands and answers each on the same socket with
 * a serialized ReturnEntity. GetPrinterList and SETTING are answered at once. PRINT and PREVIEW go
 * into a queue that ProcessQueue drains under its lock, feeding each job's template name, printer
 * and rows to one shared frmLabel. Unknown commands get an ERROR reply; failures in queued jobs
 * are logged and returned with the command's name and the exception message.
 */
namespace WebSocketService;

using Configuration;
using Fleck;
using IxsaTix;
using IxsaTix.Common;
using IxsaTix.Entity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.CompilerServices;

internal class PrintWebSocketService
{
    /// <summary>
    /// True once GetLabelForm has created the shared form; Reset clears it so the next job makes a
    /// new one.
    /// </summary>
    private bool isLabelFormReady;
    private WebSocketServer server;
    /// <summary>
    /// Also the lock object for draining and for Reset, so a reset cannot land in the middle of a
    /// job.
    /// </summary>
    private Queue<QueuedCommand> commandQueue;
    /// <summary>
    /// Tracks open sockets so Stop can close them; every access locks the list itself.
    /// </summary>
    private List<IWebSocketConnection> connections;
    private frmLabel labelForm;
    private AppDomain appDomain;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public PrintWebSocketService()
    {
        this.commandQueue = new Queue<QueuedCommand>();
        this.connections = new List<IWebSocketConnection>();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Start(int port = 10606)
    {
        AppConfig.BaseURL = "ws://0.0.0.0:" + port;
        this.server = new WebSocketServer(AppConfig.BaseURL);
        this.server.Start(socket =>
        {
            socket.OnOpen = () => { lock (this.connections) this.connections.Add(socket); };
            socket.OnClose = () => { lock (this.connections) this.connections.Remove(socket); };
            socket.OnMessage = message => this.OnMessage(socket, message);
        });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Stop()
    {
        IWebSocketConnection[] open;
        lock (this.connections)
        {
            // Copied under the lock so that OnClose removing entries cannot change the list being
            // walked by the loop below.
            open = this.connections.ToArray();
        }
        foreach (IWebSocketConnection socket in open)
        {
            socket.Close();
        }
        this.server.Dispose();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnMessage(IWebSocketConnection socket, string message)
    {
        // A message that is not valid JSON for CommandEntity throws here, before any reply is
        // sent.
        CommandEntity command = JsonConvert.DeserializeObject<CommandEntity>(message);
        if (!this.CheckCommand(command.Command))
        {
            socket.Send(JsonConvert.SerializeObject(new ReturnEntity { CMD = ConstCommand.ERROR, HAS_ERR = true, MSG = ConstError.UnknowCommand }));
        }
        else if (command.Command == ConstCommand.GetPrinterList)
        {
            this.SendPrinterList(socket);
        }
        else if (command.Command == ConstCommand.SETTING)
        {
            this.SendSettings(socket);
        }
        else
        {
            // If another message's drain holds the lock, this waits until it ends; whichever
            // ProcessQueue call runs next takes this job, and a later call may find the queue
            // already empty.
            lock (this.commandQueue)
            {
                this.commandQueue.Enqueue(new QueuedCommand { Socket = socket, Data = command, CommandType = command.Command });
            }
            this.ProcessQueue();
        }
    }

    /// <summary>
    /// Runs the queued jobs one after another under the queue's lock, in the order received.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ProcessQueue()
    {
        lock (this.commandQueue)
        {
            while (this.commandQueue.Count > 0)
            {
                QueuedCommand queued = this.commandQueue.Dequeue();
                try
                {
                    // Only PRINT and PREVIEW are ever queued, so the else branch is PREVIEW.
                    if (queued.CommandType == ConstCommand.PRINT)
                    {
                        this.HandlePrint(queued.Data, queued.Socket);
                    }
                    else
                    {
                        this.HandlePreview(queued.Data, queued.Socket);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogHelperInstance.WriteError(ex);
                    // The reply carries the job's own command name, and the loop goes on to the
                    // next job.
                    queued.Socket.Send(JsonConvert.SerializeObject(new ReturnEntity { CMD = queued.CommandType, HAS_ERR = true, MSG = ex.Message }));
                }
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HandlePrint(CommandEntity command, IWebSocketConnection socket)
    {
        // One form is reused across jobs; InitLabel overwrites the previous job's state, which
        // works because jobs run one at a time under the queue lock.
        frmLabel form = this.GetLabelForm();
        form.InitLabel(command.LabelFile, command.PrinterName, this.BuildDataTable(command));
        form.PrintLabel(command.PrintCopy);
        socket.Send(JsonConvert.SerializeObject(new ReturnEntity { CMD = ConstCommand.PRINT }));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HandlePreview(CommandEntity command, IWebSocketConnection socket)
    {
        frmLabel form = this.GetLabelForm();
        form.InitLabel(command.LabelFile, command.PrinterName, this.BuildDataTable(command));
        // Preview uses only the first row and ignores PrintCopy and the printer name.
        socket.Send(JsonConvert.SerializeObject(new ReturnEntity { CMD = ConstCommand.PREVIEW, DATA = form.PreviewLabel() }));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private DataTable BuildDataTable(CommandEntity command)
    {
        DataTable table = new DataTable();
        // Every column is typed string, and each ValueList entry becomes one row in order. A row
        // with fewer values leaves the rest null, drawn as empty text: columns Name and Code with
        // row ["A"] leave Code blank. More values than columns, or a repeated column name, throws.
        foreach (string column in command.ColumnName)
        {
            table.Columns.Add(column, typeof(string));
        }
        foreach (List<string> row in command.ValueList)
        {
            table.Rows.Add(row.ToArray());
        }
        return table;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SendPrinterList(IWebSocketConnection socket)
    {
        List<string> printers = PrinterSettings.InstalledPrinters.Cast<string>().ToList();
        socket.Send(JsonConvert.SerializeObject(new ReturnEntity { CMD = ConstCommand.GetPrinterList, DATA = printers }));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private frmLabel GetLabelForm()
    {
      // Created lazily on the first queued job, on whatever thread runs it.
      if (!this.isLabelFormReady)
      {
        this.RunLabelForm(new frmLabel());
      }
      return this.labelForm;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool CheckCommand(string commandType)
    {
        // Exact, case-sensitive comparison.
        return commandType == ConstCommand.GetPrinterList || commandType == ConstCommand.SETTING
            || commandType == ConstCommand.PRINT || commandType == ConstCommand.PREVIEW;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Reset()
    {
        // Waits for a running drain to finish; pending jobs are dropped without any reply.
        lock (this.commandQueue)
        {
            this.commandQueue.Clear();
            this.labelForm?.Dispose();
            this.labelForm = null;
            this.isLabelFormReady = false;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RunLabelForm(object state)
    {
        // Stores the form and marks it ready, so GetLabelForm stops creating new ones.
        this.labelForm = (frmLabel)state;
        this.isLabelFormReady = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SendSettings(IWebSocketConnection socket)
    {
        // The anonymous type's property names become the JSON keys LabelBaseFolder and BaseURL.
        var settings = new { AppConfig.LabelBaseFolder, AppConfig.BaseURL };
        socket.Send(JsonConvert.SerializeObject(new ReturnEntity { CMD = ConstCommand.SETTING, DATA = settings }));
    }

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

      /// <summary>
      /// Copied from Data.Command at enqueue time and used to pick the handler and label error
      /// replies.
      /// </summary>
      public string CommandType
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set;
      }
    }
}
