/*
 * Starts the WinForms application: registers skins, picks a BimFormMode from the first
 * command-line argument and runs BimMainForm in that mode. In IntegratedForImport mode the second
 * argument names a pipe, and each SendToCubit event from the form serializes the event's DWFObject
 * with protobuf-net and writes it to that pipe as a client. Static fields carry the mode and pipe
 * name from Main to the event handler.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Windows.Forms;
using BIMReaderCommon;
using DevExpress.Skins;
using DevExpress.UserSkins;
using ProtoBuf;
using WindowsTaskDialog;
using EventArgs = BIMReaderForms.EventArgs<BIMReaderCommon.DWFObject>;

namespace BIMReader
{
    static class Program
    {
        /// <summary>
        /// Keeps the enum's zero value when no arguments are given.
        /// </summary>
        private static BimFormMode _bimExecuteMode;
        private static string _pipeServerName;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            SkinManager.EnableFormSkins();
            BonusSkins.Register();
            // Registration happens before any form is created, so forms built afterwards can use
            // these skins.
            SkinManager.Default.RegisterAssembly(typeof(GalretiaSkinProject).Assembly);

            if (args.Length != 0)
            {
                var mode = args[0];

                try
                {
                    // Enum.Parse is case-sensitive and accepts numeric strings; a number that names
                    // no defined member, like any parse failure, falls back to Standard.
                    _bimExecuteMode = (BimFormMode)Enum.Parse(typeof(BimFormMode), mode);
                    if (!Enum.IsDefined(typeof(BimFormMode), _bimExecuteMode))
                    {
                        _bimExecuteMode = BimFormMode.Standard;
                    }
                }
                catch (Exception)
                {
                    _bimExecuteMode = BimFormMode.Standard;
                }
            }

            if (_bimExecuteMode == BimFormMode.IntegratedForImport)
            {
                // Without a second argument the name stays null and the send handler does nothing.
                _pipeServerName = args.Length > 1 ? args[1] : null;
            }

            var form = new BimMainForm(_bimExecuteMode);
            form.SendToCubit += MainFormOnSendToCubit;

            Application.Run(form);
        }

        /// <summary>
        /// Acts only in IntegratedForImport mode with a pipe name. Each event opens a new
        /// connection, waits up to 3000 ms for the server, sends the whole serialized object in one
        /// write, then closes the pipe when the using block ends. A timeout or any serialization or
        /// write failure shows a warning dialog owned by the sending form instead of throwing.
        /// </summary>
        static void MainFormOnSendToCubit(object sender, EventArgs eventArgs)
        {
            if (_bimExecuteMode == BimFormMode.IntegratedForImport && !string.IsNullOrEmpty(_pipeServerName))
            {
                using (var pipeClient = new NamedPipeClientStream(_pipeServerName))
                {
                    try
                    {
                        pipeClient.Connect(3000);

                        using (var ms = new MemoryStream())
                        {
                            // Serializing into memory first yields the complete byte array, so
                            // nothing reaches the pipe if serialization fails.
                            Serializer.Serialize(ms, eventArgs.DataObject);
                            var bytes = ms.ToArray();
                            ms.Position = 0;

                            pipeClient.Write(bytes, 0, bytes.Length);
                            pipeClient.Flush();
                        }
                    }
                    catch
                    {
                        var taskDialog = new TaskDialog {
                            MainIcon = TaskDialogIcon.Warning,
                            WindowTitle = "Data transfer",
                            Content = "Error occurred while transferring data to cubit.",
                            CommonButtons = TaskDialogCommonButtons.Close,
                            DefaultButton = (int)TaskDialogCommonButtons.Close
                        };

                        taskDialog.Show(sender as BimMainForm);
                    }
                }
            }
        }
    }
}
