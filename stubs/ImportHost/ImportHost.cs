// Stand-in for the host program that imports a model from the reader (a host program that cannot
// be had here). It opens a named pipe, starts the reader in IntegratedForImport mode with the
// pipe's name, and prints the model tree the reader sends; when the reader closes without
// sending, it says that nothing was received.
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using BIMReaderCommon;
using ProtoBuf;

namespace ImportHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string readerPath = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../src/BIMReader/bin/Debug/net48/BIMReader.exe"));
            string pipeName = "ImportHost" + Process.GetCurrentProcess().Id;

            using (var server = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
            {
                bool onMono = Type.GetType("Mono.Runtime") != null;
                var reader = Process.Start(new ProcessStartInfo(onMono ? "mono" : readerPath, (onMono ? Quote(readerPath) + " " : string.Empty) + "IntegratedForImport " + pipeName) { UseShellExecute = false });
                Console.WriteLine("Started the reader; waiting on pipe {0}.", pipeName);

                var connection = server.BeginWaitForConnection(null, null);
                while (!connection.AsyncWaitHandle.WaitOne(200))
                {
                    if (reader.HasExited)
                    {
                        Console.WriteLine("The reader closed without sending: nothing was received.");
                        return 1;
                    }
                }

                server.EndWaitForConnection(connection);
                var received = new MemoryStream();
                server.CopyTo(received);
                if (received.Length == 0)
                {
                    Console.WriteLine("Nothing was received.");
                    return 1;
                }

                received.Position = 0;
                Print(Serializer.Deserialize<DWFObject>(received), 0);
                return 0;
            }
        }

        private static string Quote(string path)
        {
            return "\"" + path + "\"";
        }

        private static void Print(DWFObject node, int depth)
        {
            string indent = new string(' ', depth * 2);
            Console.WriteLine("{0}{1} [{2}]", indent, node.Label, node.Id);
            foreach (var property in node.Properties)
            {
                Console.WriteLine("{0}  - {1} = {2} {3}", indent, property.Name, property.Value, property.Units);
            }

            foreach (var child in node.Childrens)
            {
                Print(child, depth + 1);
            }
        }
    }
}
