/*
 * Connects to a Bluetooth device the user picks, over a serial-port-profile link, and runs a
 * worker thread that reads framed messages from it and writes queued command packets to it.
 * startConnection checks the local radio, shows a device picker, pairs if needed and starts
 * monitorConnection on a new thread. stopConnection only clears a flag that the loop checks. Each
 * incoming frame is 0xAA, a length byte, that many payload bytes and then 0x55, and the payload's
 * first byte decides which event is raised with the payload. Commands reach the link only through
 * cmdQueue, which sendCommand fills from any thread and the loop drains between reads. All
 * connection and message events are raised on the worker thread, not on the form's UI thread.
 */
using System;
using System.Threading;
using InTheHand.Net.Sockets;
using InTheHand.Net;
using InTheHand.Net.Bluetooth;
using InTheHand.Windows.Forms;
using System.Windows.Forms;
using System.IO;
using System.Collections.Concurrent;

namespace WirelessDepthTracker
{
    // ========================================================================================================================
    /// <summary>
    /// Handles comms with the D-50.
    /// Use this class to request and receive data from the D-50 data logger via bluetooth comms.
    /// </summary>
    //==========================================================================================================================
    public class BluetoothComms
    {
        // -----------------
        // declare constants
        private const string AUTH_STRING = "YOUR_AUTH_STRING";

        // ------------------
        // events brodcasted
        public event EventHandler<BluetoothCommsEventArgs> PeriodicDataReceived;
        public event EventHandler<BluetoothCommsEventArgs> TokenRequestAcknowledged;
        public event EventHandler<BluetoothCommsEventArgs> CurrentDepthReceived;
        public event EventHandler<BluetoothCommsEventArgs> CommonParametersReceived;
        public event EventHandler<BluetoothCommsEventArgs> LoggingStatusReceived;
        public event EventHandler<BluetoothCommsEventArgs> LogDownloadRequestAcknowledged;
        public event EventHandler<BluetoothCommsEventArgs> LogDownloadDataReceived;
        public event EventHandler<BluetoothCommsEventArgs> SystemParametersReceived;
        public event EventHandler<BluetoothCommsEventArgs> AuthRequestReceived;
        /// <summary>
        /// monitorConnection raises CommsConnecting before the connect attempt, then either
        /// CommsConnectFailed or CommsConnected. CommsDisconnected follows only a successful
        /// connect, once the read loop ends.
        /// </summary>
        public event EventHandler CommsConnecting;
        public event EventHandler CommsConnectFailed;
        public event EventHandler CommsConnected;
        public event EventHandler CommsDisconnected;
        /// <summary>
        /// This is a plain EventHandler because the 0x05 reply is raised without its payload.
        /// </summary>
        public event EventHandler TokenReleaseAcknowledged;

        #region protected event firing funtions
        // ----------------------------
        // brodcasting events functions
        protected virtual void onPeriodicDataReceived(byte[] msg)
        {
            // Each raiser in this region does nothing when there are no subscribers. Otherwise it
            // passes the payload array itself, with the type byte at index 0 and without header,
            // length or trailer. The loop allocates a new array for every message, so a handler
            // may keep the reference.
            if (PeriodicDataReceived != null)
            {
                PeriodicDataReceived(this, new BluetoothCommsEventArgs {message = msg});
            }
        }

        protected virtual void onTokenRequestAcknowledged(byte[] msg)
        {
            if (TokenRequestAcknowledged != null)
            {
                TokenRequestAcknowledged(this, new BluetoothCommsEventArgs { message = msg });
            }
        }

        protected virtual void onCurrentDepthReceived(byte[] msg)
        {
            if (CurrentDepthReceived != null)
            {
                CurrentDepthReceived(this, new BluetoothCommsEventArgs { message = msg });
            }
        }

        protected virtual void onCommonParametersReceived(byte[] msg)
        {
            if (CommonParametersReceived != null)
            {
                CommonParametersReceived(this, new BluetoothCommsEventArgs { message = msg });
            }
        }
        protected virtual void onLoggingStatusReceived(byte[] msg)
        {
            if (LoggingStatusReceived != null)
            {
                LoggingStatusReceived(this, new BluetoothCommsEventArgs { message = msg });
            }
        }

        protected virtual void onLogDownloadRequestAcknowledged(byte[] msg)
        {
            if (LogDownloadRequestAcknowledged != null)
            {
                LogDownloadRequestAcknowledged(this, new BluetoothCommsEventArgs { message = msg });
            }
        }

        protected virtual void onLogDownloadDataReceived(byte[] msg)
        {
            if (LogDownloadDataReceived != null)
            {
                LogDownloadDataReceived(this, new BluetoothCommsEventArgs { message = msg });
            }
        }

        protected virtual void onSystemParametersReceived(byte[] msg)
        {
            if (SystemParametersReceived != null)
            {
                SystemParametersReceived(this, new BluetoothCommsEventArgs { message = msg });
            }
        }

        protected virtual void onAuthRequestReceived(byte[] msg)
        {
            if (AuthRequestReceived != null)
            {
                AuthRequestReceived(this, new BluetoothCommsEventArgs { message = msg });
            }
        }

        protected virtual void onCommsConnecting()
        {
            if (CommsConnecting != null)
            {
                CommsConnecting(this, EventArgs.Empty);
            }
        }

        protected virtual void onCommsConnectFailed()
        {
            if (CommsConnectFailed != null)
            {
                CommsConnectFailed(this, EventArgs.Empty);
            }
        }

        protected virtual void onCommsConnected()
        {
            if (CommsConnected != null)
            {
                CommsConnected(this, EventArgs.Empty);
            }
        }

        protected virtual void onCommsDisconnected()
        {
            if (CommsDisconnected != null)
            {
                CommsDisconnected(this, EventArgs.Empty);
            }
        }
        protected virtual void onTokenReleaseAcknowledged()
        {
            if (TokenReleaseAcknowledged != null)
            {
                TokenReleaseAcknowledged(this, EventArgs.Empty);
            }
        }

        #endregion

        // ---------------------
        // private declarations
        private string _connectedDeviceName;
        /// <summary>
        /// The queue is concurrent because sendCommand runs on the caller's thread while
        /// monitorConnection dequeues on the worker thread. The worker also enqueues its own auth
        /// reply. The queue is never cleared, so commands queued while disconnected wait for the
        /// next session.
        /// </summary>
        private ConcurrentQueue<CommandMessage> cmdQueue;
        /// <summary>
        /// This is used only as the owner window for the message boxes and the device dialog.
        /// </summary>
        private MainForm ownerForm;
        /// <summary>
        /// The thread is never joined or kept track of after it starts; it ends when
        /// monitorConnection returns.
        /// </summary>
        private Thread monitorConnectionThread;
        private BluetoothClient bluetoothClient;
        private BluetoothDeviceInfo bluetoothDeviceInfo;
        private BluetoothAddress bluetoothAddress;
        /// <summary>
        /// This is the standard Serial Port Profile service UUID, set in the constructor and passed
        /// to Connect.
        /// </summary>
        private Guid mUUID;
        /// <summary>
        /// Set true just before the thread starts and cleared only by stopConnection. When the link
        /// drops on its own, the loop ends but this stays true, so IsRunning still reports true.
        /// </summary>
        private bool monitorIsRunning;
        /// <summary>
        /// The receive loop cycles WAIT_HEADER, then GET_LENGTH, then GET_PAYLOAD, and back to
        /// WAIT_HEADER. Each pass of the loop handles exactly one state step.
        /// </summary>
        private enum ConnectionProcessState { WAIT_HEADER, GET_LENGTH, GET_PAYLOAD };

        // -----------------
        // public accessors
        /// <summary>The bluetooth device name of the paired D-50 device. Valid after a connection is established</summary>
        public string ConnectedDeviceName
        {
            get
            {
                // Before the first successful connect this returns an empty string rather than
                // null. The worker thread fills the field once the connect succeeds.
                if (_connectedDeviceName == null)
                {
                    _connectedDeviceName = "";
                }

                return _connectedDeviceName;
            }
        }

        /// <summary>Returns <c>true</c> if the monitoring thread is running. <c>false</c> otherwise</summary>
        public bool IsRunning { get { return monitorIsRunning; } }

        // -----------------
        // Public constructor
        /// <summary>Contructs a <c>BluetoothComms</c> object</summary>
        /// <param name="owner">specify the parent form object</param>
        //============================================================================================================
        public BluetoothComms(MainForm owner)
        {
            ownerForm = owner;
            // With this UUID, Connect opens the device's serial-port service.
            mUUID = new Guid("00001101-0000-1000-8000-00805F9B34FB");
            monitorIsRunning = false;
            cmdQueue = new ConcurrentQueue<CommandMessage>();
        }

        // -------------------------
        // Public function: connect
        /// <summary>Begins the process of connecting to a D-50 via bluetooth; pairing and authentication.
        /// Results in the launching of a thread to handle all comms.</summary>
        /// <returns><c>true</c> if all conditions met and an attempt is done to establish a connection, <c>false</c> otherwise</returns>
        /// <exception cref="NullReferenceException"></exception>
        /// <exception cref="BadImageFormatException"></exception>
        /// <exception cref="InvalidOperationException"></exception>
        //============================================================================================================
        public bool startConnection()
        {
            // A missing adapter or a powered-off radio is reported to the user with a box and
            // gives false before any dialog is shown.
            BluetoothRadio radio = BluetoothRadio.PrimaryRadio;
            if (radio == null)
            {
                MessageBox.Show(ownerForm, "No bluetooth adapter found\nMake sure bluetooth adapter is present and enabled!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (radio.Mode == RadioMode.PowerOff)
            {
                MessageBox.Show(ownerForm, "Bluetooth adapter is disabled, enable it to continue!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            SelectBluetoothDeviceDialog dlg = new SelectBluetoothDeviceDialog();
            // If the dialog is cancelled, the code skips to the final return false, and no fields
            // change.
            DialogResult result = dlg.ShowDialog(ownerForm);
            if (result == DialogResult.OK)
            {
                bluetoothDeviceInfo = dlg.SelectedDevice;
                bluetoothAddress = bluetoothDeviceInfo.DeviceAddress;
                if (pairDevice(bluetoothDeviceInfo))
                {
                    // Start the monitoring thread if paired...
                    monitorIsRunning = true;
                    // A new Thread is a foreground thread by default, so the process stays alive
                    // until monitorConnection returns.
                    monitorConnectionThread = new Thread(new ThreadStart(monitorConnection));
                    monitorConnectionThread.Start();
                }
                else
                {
                    return false;
                }

                // True means only that the worker was started. Whether the connect worked is
                // reported later through CommsConnected or CommsConnectFailed.
                return true;
            }

            return false;
        }

        // ---------------------------
        // Public function: stop conn
        /// <summary>Set class flag so that the monitoring thread can exit cleanly</summary>
        //============================================================================================================
        public void stopConnection()
        {
            // The loop checks the flag only between steps. A read already blocked must first
            // return or time out, which takes up to 2000 ms, before the thread stops.
            monitorIsRunning = false;
        }

        // ------------------------------
        // Public function: send request
        /// <summary>Instructs the class to send a command to the remote device (D-50)</summary>
        /// <param name="cm">the command message to send</param>
        //============================================================================================================
        public void sendCommand(CommandMessage cm)
        {
            // The command is written only while a session loop is running, and only after that
            // pass's read step.
            cmdQueue.Enqueue(cm);
        }

        // ----------------------------------------
        // private comms related functions and enums

        //================================================================================================================
        /// <summary>Pair the bluetooth device</summary>
        /// <param name="device">BluetootDeviceInfo object containing connection information</param>
        /// <returns><c>true</c> if successfully paired, <c>false</c> otherwise</returns>
        //================================================================================================================
        private bool pairDevice(BluetoothDeviceInfo device)
        {
            if (device.Authenticated == false)
            {
                // A device that is already authenticated skips this step. Otherwise pairing is
                // requested with the fixed PIN "1234", and a refusal makes startConnection return
                // false.
                if (BluetoothSecurity.PairRequest(device.DeviceAddress, "1234") == false)
                {
                    return false;
                }
            }

            return true;
        }

        //================================================================================================================
        /// <summary>Manages basic comms with the data logger device</summary>
        //================================================================================================================
        private void monitorConnection()
        {
            // The local running flag ends the session on link errors, while monitorIsRunning ends
            // it on request. The loop needs both to be true.
            bool running = true;
            Stream peerStream = null;
            ConnectionProcessState commsState = ConnectionProcessState.WAIT_HEADER;
            byte[] rcvBuf;
            byte rcvPayloadSize = 0;
            int bytesRead;

            // A new client is created for every session and disposed at the end of this method.
            bluetoothClient = new BluetoothClient();

            try
            {
                onCommsConnecting();
                bluetoothClient.Connect(bluetoothAddress, mUUID);
                peerStream = bluetoothClient.GetStream();
                // Every blocking Read below waits at most 2000 ms for data.
                peerStream.ReadTimeout = 2000;
            }
            catch (System.Net.Sockets.SocketException e)
            {
                // Only socket and invalid-operation failures are caught during connect. Either one
                // marks the attempt as failed, and CommsConnectFailed is raised below.
                Console.WriteLine(e.Message);
                running = false;
            }
            catch (InvalidOperationException e)
            {
                Console.WriteLine(e.Message);
                running = false;
            }

            if (running)
            {
                // The name is taken from the picked device only after the connect succeeds.
                _connectedDeviceName = bluetoothDeviceInfo.DeviceName;
                onCommsConnected();
                while (monitorIsRunning && running != false)
                {
                    try
                    {
                        switch (commsState)
                        {
                            // Wait for the message header code
                            case ConnectionProcessState.WAIT_HEADER:
                                rcvBuf = new byte[1];
                                // Bytes other than 0xAA are thrown away one at a time, so after
                                // noise the parser finds its place again at the next header byte.
                                bytesRead = peerStream.Read(rcvBuf, 0, 1);
                                // A read that returns 0 bytes means the stream has ended, so the
                                // session stops.
                                if (bytesRead == 0)
                                {
                                    running = false;
                                }
                                else
                                {
                                    // header is 0xAA
                                    if (rcvBuf[0] == 0xAA)
                                    {
                                        commsState = ConnectionProcessState.GET_LENGTH;
                                    }
                                }

                                break;

                            // Look for the payload size; that actually comes right after the header byte
                            case ConnectionProcessState.GET_LENGTH:
                                rcvBuf = new byte[1];
                                bytesRead = peerStream.Read(rcvBuf, 0, 1);
                                if (bytesRead == 0)
                                {
                                    running = false;
                                }
                                else
                                {
                                    // The length counts payload bytes only, so a frame holds from
                                    // 0 to 255 payload bytes. For example, 0x05 means five payload
                                    // bytes followed by the trailer.
                                    rcvPayloadSize = rcvBuf[0];
                                    commsState = ConnectionProcessState.GET_PAYLOAD;
                                }

                                break;

                            // We now know the size of the remaining message. Receive the entire message here
                            case ConnectionProcessState.GET_PAYLOAD:
                                // Take a length of 5. If the first Read returns 3 bytes, the loop
                                // below reads the last 2 at offset 3. A length of 0 gives an empty
                                // buffer, so bytesRead stays 0 and the session ends just as it
                                // does for a closed stream.
                                rcvBuf = new byte[rcvPayloadSize];
                                // One Read call may return fewer bytes than asked, so reads go on
                                // until the payload is full or the stream ends; the next byte is
                                // then read as the trailer.
                                bytesRead = peerStream.Read(rcvBuf, 0, rcvBuf.Length);
                                int more = bytesRead;
                                while (more > 0 && bytesRead < rcvBuf.Length)
                                {
                                    more = peerStream.Read(rcvBuf, bytesRead, rcvBuf.Length - bytesRead);
                                    bytesRead += more;
                                }
                                if (bytesRead > 0)
                                {
                                    // we have payoad bytes, get the trailer byte, make sure it is 0x55
                                    int trl = peerStream.ReadByte();
                                    if ((trl & 0xff) != 0x55)
                                    {
                                        // If the trailer is wrong, the payload is dropped without
                                        // an event and the next header is awaited. This break
                                        // leaves the outer switch, so the queued-command step
                                        // still runs.
                                        commsState = ConnectionProcessState.WAIT_HEADER;
                                        break;
                                    }
                                    // The first payload byte is the message type. Types that are
                                    // not listed here are dropped without an event.
                                    switch (rcvBuf[0])
                                    {
                                        case 0x01:      // Periodic data (header doesnt indicate 'type' OR ack) sent from D-50
                                            onPeriodicDataReceived(rcvBuf);
                                            break;

                                        case 0x02:      // Token request ack
                                            onTokenRequestAcknowledged(rcvBuf);
                                            break;

                                        case 0x05:      // Token release ack
                                            onTokenReleaseAcknowledged();
                                            break;

                                        case 0x06:      // Current depth
                                            onCurrentDepthReceived(rcvBuf);
                                            break;

                                        case 0x07:      // Common parameters
                                            onCommonParametersReceived(rcvBuf);
                                            break;

                                        case 0x08:
                                            onLoggingStatusReceived(rcvBuf);
                                            break;

                                        case 0x09:      // Log download req ack
                                            onLogDownloadRequestAcknowledged(rcvBuf);
                                            break;

                                        case 0x0a:      // Log download data
                                            onLogDownloadDataReceived(rcvBuf);
                                            break;

                                        case 0x0b:      // System parameters
                                            onSystemParametersReceived(rcvBuf);
                                            break;

                                        case 0x0c:
                                            // The length check makes sure payload bytes 3 and 4
                                            // exist. If they decode to 3, an AUTH_RESP carrying
                                            // the ASCII bytes of AUTH_STRING is queued. It is sent
                                            // behind any earlier commands, starting at the command
                                            // step of this same pass. The event is raised either
                                            // way.
                                            if (rcvBuf.Length >= 5 && BitConverter.ToUInt16(rcvBuf, 3) == 3)
                                            {
                                                cmdQueue.Enqueue(new CommandMessage(CommandMessage.Command.AUTH_RESP, System.Text.Encoding.ASCII.GetBytes(AUTH_STRING)));
                                            }
                                            onAuthRequestReceived(rcvBuf);
                                            break;
                                        default:
                                            // don't know what it the message type is, just discard it
                                            break;
                                    }
                                }
                                else
                                {
                                    // no data could be read, likely meaning we got disconncted
                                    running = false;
                                }

                                // After a full payload is handled the parser always goes back to
                                // header search, so one frame never spills into the next.
                                commsState = ConnectionProcessState.WAIT_HEADER;
                                break;
                        }

                        CommandMessage command;
                        // Handle all queued commands
                        if (!cmdQueue.IsEmpty)
                        {
                            // At most one command is written per pass, and only after that pass's
                            // read step has returned. A command queued while the device is silent
                            // can therefore wait up to the 2000 ms read timeout.
                            if (cmdQueue.TryDequeue(out command))
                            {
                                peerStream.Write(command.Packet, 0, command.Packet.Length);
                            }
                        }
                    }
                    catch (IOException io)
                    {
                        // lost the connection, wait far a new connection to be initiated...
                        running = false;
                        // Any IOException from a read or a write ends the session the same way as
                        // the end of the stream.
                        Console.WriteLine(io.Message);
                    }
                }

                // This is raised only for sessions that connected, whether the loop ended by
                // error, end of stream or stopConnection.
                onCommsDisconnected();
            }
            else
            {
                onCommsConnectFailed();
            }
            // The client is disposed on both the failed-connect path and the disconnect path.
            // Every session creates its own new client.
            if (bluetoothClient != null)
            {
                bluetoothClient.Dispose();
            }
        }
    }
}
