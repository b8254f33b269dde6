/*
 * Drives the WebSocket print service as a browser client would, sending JSON commands over
 * ClientWebSocket and reading JSON replies. A shared fixture writes a label template into a random
 * temp folder, points AppConfig.LabelBaseFolder at it and starts the service on port 10616, then
 * stops it and deletes the folder when the class is done. Printed output is checked by watching
 * $HOME/PDF for new PDF files and reading their text with pdftotext. The static helpers also serve
 * ProgramTests against port 10606, and parallel runs are off for the whole assembly, so tests that
 * share the config, ports and PDF folder never overlap.
 */
using Configuration;
using IxsaTix.Entity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using WebSocketService;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxsaTix.Tests
{
    /// <summary>The service on its own port, reading templates from a temporary folder.</summary>
    public class ServiceFixture : IDisposable
    {
        public const int Port = 10616;
        internal readonly PrintWebSocketService Service = new PrintWebSocketService();
        /// <summary>
        /// A random name under the temp path gives each run its own folder.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ServiceFixture()
        {
            Directory.CreateDirectory(Folder);
            // The {Name} and {Code} placeholders match the ColumnName entries that Label sends.
            File.WriteAllText(Path.Combine(Folder, "label.txt"), "Name: {Name}\nCode: {Code}\n");
            // The SETTING test expects this folder back in the reply.
            AppConfig.LabelBaseFolder = Folder;
            Service.Start(Port);
        }

        public void Dispose()
        {
            Service.Stop();
            // The recursive delete also removes anything written into the folder during the tests.
            Directory.Delete(Folder, true);
        }
    }

    public class ServiceTests : IClassFixture<ServiceFixture>
    {
        private readonly ServiceFixture fixture;

        public ServiceTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>Sends one command as a web page would and returns the reply.</summary>
        internal static JObject Send(int port, object command)
        {
            using (ClientWebSocket client = new ClientWebSocket())
            {
                // Each step is awaited with Wait, so the helper is synchronous; a refused
                // connection surfaces as an AggregateException, which the exit check in
                // ProgramTests accepts as any exception.
                client.ConnectAsync(new Uri("ws://127.0.0.1:" + port + "/"), CancellationToken.None).Wait();
                byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(command));
                client.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
                MemoryStream reply = new MemoryStream();
                byte[] buffer = new byte[8192];
                WebSocketReceiveResult result;
                // A reply may come in several frames; they are appended until EndOfMessage, so a
                // long base64 preview is not cut at 8192 bytes.
                do
                {
                    result = client.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).Result;
                    reply.Write(buffer, 0, result.Count);
                }
                while (!result.EndOfMessage);
                client.CloseAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None).Wait();
                // Parse throws if the reply is not a JSON object.
                return JObject.Parse(Encoding.UTF8.GetString(reply.ToArray()));
            }
        }

        internal static string[] Pdfs()
        {
            // A folder that does not exist yet gives no files, so the first PDF written later
            // still counts as new.
            string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            return Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf") : new string[0];
        }

        /// <summary>Waits up to a minute for a PDF not in before whose text holds expected.</summary>
        internal static string NewPdfText(string[] before, string expected)
        {
            // Sleeps a second after each pass, for 60 passes; every new PDF is read again on each
            // pass, since one may still be growing.
            for (int i = 0; i < 60; i++, Thread.Sleep(1000))
            {
                foreach (string pdf in Pdfs().Except(before))
                {
                    // The "-" output argument makes pdftotext write the text to standard output;
                    // the path is quoted in case it holds spaces.
                    Process process = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
                    string text = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    if (text.Contains(expected))
                    {
                        return text;
                    }
                }
            }
            // An empty string on timeout makes the caller's Contains checks fail.
            return "";
        }

        private JObject Label(string command, string file)
        {
            // Each row lists its values in ColumnName order: row one is Name Alice, Code A-1, and
            // row two is Name Bob, Code B-2.
            return Send(ServiceFixture.Port, new CommandEntity
            {
                Command = command, LabelFile = file, PrinterName = "PDF", PrintCopy = 1,
                ColumnName = new() { "Name", "Code" },
                ValueList = new() { new() { "Alice", "A-1" }, new() { "Bob", "B-2" } },
            });
        }

        [Fact]
        public void GetPrinterListNamesTheInstalledPrinters()
        {
            JObject reply = Send(ServiceFixture.Port, new { Command = ConstCommand.GetPrinterList });
            Assert.Equal(ConstCommand.GetPrinterList, (string)reply["CMD"]);
            // DATA is an array of printer names, so a printer named PDF must be installed for this
            // to pass.
            Assert.Contains("PDF", reply["DATA"].Values<string>());
        }

        [Fact]
        public void SettingSendsTheFolderAndAddress()
        {
            JObject reply = Send(ServiceFixture.Port, new { Command = ConstCommand.SETTING });
            Assert.Equal(fixture.Folder, (string)reply["DATA"]["LabelBaseFolder"]);
            Assert.Equal("ws://0.0.0.0:" + ServiceFixture.Port, (string)reply["DATA"]["BaseURL"]);
        }

        [Fact]
        public void PrintPutsEveryRowInThePdf()
        {
            string[] before = Pdfs();
            JObject reply = Label(ConstCommand.PRINT, "label.txt");
            // When HAS_ERR is true, MSG is shown as the failure message.
            Assert.False((bool)reply["HAS_ERR"], (string)reply["MSG"]);
            // The PDF is found by the first row's name, then both rows are checked in that same
            // file.
            string text = NewPdfText(before, "Alice");
            Assert.Contains("Code: A-1", text);
            Assert.Contains("Name: Bob", text);
        }

        [Fact]
        public void PreviewIsAPngAlsoAfterReset()
        {
            // A second round after Reset checks that the preview still works on a reset service.
            foreach (int i in new[] { 1, 2 })
            {
                JObject reply = Label(ConstCommand.PREVIEW, "label.txt");
                // DATA holds the image as base64; Image.FromStream throws if the bytes are not an
                // image.
                using (Image image = Image.FromStream(new MemoryStream(Convert.FromBase64String((string)reply["DATA"]))))
                {
                    Assert.Equal(ImageFormat.Png, image.RawFormat);
                }
                fixture.Service.Reset();
            }
        }

        [Fact]
        public void UnknownCommandIsAnError()
        {
            // A command the service does not accept must still get a reply, not a dropped
            // connection.
            JObject reply = Send(ServiceFixture.Port, new { Command = "print" });
            Assert.Equal(ConstCommand.ERROR, (string)reply["CMD"]);
            Assert.True((bool)reply["HAS_ERR"]);
            Assert.Equal(ConstError.UnknowCommand, (string)reply["MSG"]);
        }

        [Fact]
        public void PrintOfAMissingTemplateIsAnError()
        {
            JObject reply = Label(ConstCommand.PRINT, "missing.txt");
            Assert.True((bool)reply["HAS_ERR"]);
            // Only the file name is checked, since the rest of the message is not fixed here.
            Assert.Contains("missing.txt", (string)reply["MSG"]);
        }
    }
}
