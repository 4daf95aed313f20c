using System;

namespace WirelessDepthTracker
{
    // =============================================================================
    /// <summary>
    /// Defines the comms message used to communicate between MainForm and BluetootComms
    /// </summary>
    // =============================================================================
    public class CommandMessage
    {
        // -----------------------------------
        // public enums used in the class
        /// <summary>Used to specify the command to send via the comms message</summary>
        public enum Command
        {
            CONTROL_TOKEN_REQ = 0x00,
            CONTROL_TOKEN_RELEASE = 0x01,
            CURRENT_DEPTH_REQ = 0x02,
            SET_DATE_TIME = 0x03,
            SET_COMMON_PARAM = 0x04,
            SET_CONTROL_PARAM = 0x05,
            REQ_SYS_PARAM = 0x06,
            RESET_DEPTH = 0x07,
            LOG_START = 0x08,
            LOG_STOP = 0x09,
            LOG_DOWNLOAD_REQ = 0x0A,
            LOG_DOWNLOAD_NEXT = 0x0B,
            LOG_DOWNLOAD_CANCEL = 0x0C,
            LOG_CLEAR_RECORD = 0x0D,
            AUTH_RESP = 0x0E
        };

        // ------------------------------------
        // private declarations
        private Command command;
        private byte[] data;
        private byte[] _packet;

        // -----------------------------------
        // public accessors
        /// <summary>The command message to send</summary>
        public byte[] Packet
        {
            get
            {
                if (_packet == null)
                {
                    _packet = new byte[0];
                }

                return _packet;
            }
        }

        // -------------------------------------
        // public functions

        //================================================================================================================
        /// <summary>Constructor for command messags with no data payload</summary>
        /// <param name="cmd">The command to send, one of Command enum</param>
        //================================================================================================================
        public CommandMessage(Command cmd)
        {
            command = cmd;
            data = null;
            _packet = constructPacket();
        }

        //================================================================================================================
        /// <summary>Constructor for command message containing a data payload</summary>
        /// <param name="cmd">The command to send, one of Command enum</param>
        /// <param name="d">A byte array containing the message payload</param>
        //================================================================================================================
        public CommandMessage(Command cmd, byte[] d)
        {
            command = cmd;
            data = d;
            _packet = constructPacket();
        }

        // ------------------------------------
        // private functions

        //================================================================================================================
        /// <summary>Constructs the command packect from the provided command name and data payload (if any) </summary>
        /// <returns>byte array containing a fully infomred command message payload</returns>
        //================================================================================================================
        private byte[] constructPacket()
        {
            int pktSize;

            if (data == null)
            {
                pktSize = 4;
            }
            else
            {
                pktSize = 4 + data.Length;
            }

            //  Instantiate the packet and set the header    
            byte[] packet = new byte[pktSize];
            packet[0] = 0xAA;

            // Set the message length and copy the payload if present
            if (data == null)
            {
                // With no data the length byte is 1, counting only the message id.
                packet[1] = 0x01;
            }
            else
            {
                // The length byte counts the id plus the data and keeps only the low 8 bits, so
                // data longer than 254 bytes gives a wrong length; 254 bytes gives 0xFF.
                packet[1] = (byte)(1 + (data.Length & 0xff));
                // Data sits between the id at index 2 and the trailer, so the frame is 4 bytes
                // longer than the data; 3 data bytes give a 7-byte packet.
                Array.Copy(data, 0, packet, 3, data.Length);
            }

            // Set the trailer
            packet[pktSize - 1] = 0x55;

            // Set the message id
            switch (command)
            {
                case Command.CONTROL_TOKEN_REQ:
                    packet[2] = 0x80;
                    break;
                case Command.CONTROL_TOKEN_RELEASE:
                    packet[2] = 0x81;
                    break;
                case Command.CURRENT_DEPTH_REQ:
                    packet[2] = 0x83;
                    break;
                case Command.SET_DATE_TIME:
                    packet[2] = 0x84;
                    break;
                case Command.SET_COMMON_PARAM:
                    packet[2] = 0x85;
                    break;
                case Command.SET_CONTROL_PARAM:
                    packet[2] = 0x86;
                    break;
                case Command.REQ_SYS_PARAM:
                    packet[2] = 0x87;
                    break;
                case Command.RESET_DEPTH:
                    packet[2] = 0x91;
                    break;
                case Command.LOG_START:
                    packet[2] = 0x94;
                    break;
                case Command.LOG_STOP:
                    packet[2] = 0x97;
                    break;
                case Command.LOG_DOWNLOAD_REQ:
                    packet[2] = 0x98;
                    break;
                case Command.LOG_DOWNLOAD_NEXT:
                    packet[2] = 0x99;
                    break;
                case Command.LOG_DOWNLOAD_CANCEL:
                    packet[2] = 0x9A;
                    break;
                case Command.LOG_CLEAR_RECORD:
                    packet[2] = 0x9B;
                    break;
                case Command.AUTH_RESP:
                    packet[2] = 0x9C;
                    break;
            }

            return packet;
        }
    }
}
