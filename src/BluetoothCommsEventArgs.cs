using System;

namespace WirelessDepthTracker
{
    // =====================================================================================
    /// <summary>
    /// Defines the event arguments passed from BluetoothComms to MainForm
    /// </summary>
    // =====================================================================================
    public class BluetoothCommsEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the received payload without header, length or trailer, with the message id first.
        /// </summary>
        public byte[] message { get; set; }
    }
}
