/*
 * Runs the main form in import mode against a real named pipe and checks that the return button
 * sends the loaded model as protobuf and hides the window.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Threading.Tasks;
using BIMReaderCommon;
using BIMReaderForms;
using DevExpress.XtraBars.Ribbon;
using ProtoBuf;
using Xunit;

namespace BIMReader.Tests
{
    public class ImportTests
    {
        [Fact]
        public void SendInImportModeDeliversTheWholeModelToThePipeAndCloses()
        {
            string pipeName = "bimreader-test-" + Guid.NewGuid().ToString("N");
            Type program = typeof(BimMainForm).Assembly.GetType("BIMReader.Program");
            // The program's static mode and pipe name are set before the harness builds the form.
            program.GetField("_bimExecuteMode", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, BimFormMode.IntegratedForImport);
            program.GetField("_pipeServerName", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, pipeName);

            // The server exists before the click so that the form has a pipe to connect to.
            using (var server = new NamedPipeServerStream(pipeName, PipeDirection.InOut))
            using (var harness = new FormHarness(BimFormMode.IntegratedForImport))
            {
                Assert.True(harness.Field<RibbonPageGroup>("cubitRibbonPageGroup").Visible);
                harness.Form.ProcessBim(ModelFiles.Dwfx(harness.Folder, "house"));
                var sent = harness.Field<BimTreeController>("bimTreeGridController").RootDwfNode;
                // Reading runs on another task because WaitForConnection and CopyTo block until
                // the client connects and then closes its end, while this thread goes on to click.
                var received = Task.Run(() =>
                {
                    server.WaitForConnection();
                    var buffer = new MemoryStream();
                    server.CopyTo(buffer);
                    buffer.Position = 0;
                    return Serializer.Deserialize<DWFObject>(buffer);
                });

                // Attached as Main attaches it.
                harness.Form.SendToCubit += (EventHandler<EventArgs<DWFObject>>)Delegate.CreateDelegate(typeof(EventHandler<EventArgs<DWFObject>>), program.GetMethod("MainFormOnSendToCubit", BindingFlags.Static | BindingFlags.NonPublic));
                // The handler is invoked directly with a null event argument, as a ribbon click
                // would be.
                harness.Call("ReturnToCubitBarButtonItem_ItemClick", harness.Form, null);

                // Result waits for the reader, and the received tree must then match the sent one
                // node by node.
                ModelTests.AssertSameTree(sent, received.Result);
                Assert.False(harness.Form.Visible);
            }
        }
    }
}
