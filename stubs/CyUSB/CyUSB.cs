// Stand-in for Cypress's CyUSB library (CyUSB.dll), with a simulated USB HID bootloader.
// Only the members ChangeFirmwareForm uses are here. USBDeviceList(CyConst.DEVICES_HID) always holds
// one CyHidDevice, VID 0x04B4 / PID 0xB71D, that stays attached (DeviceAttached/DeviceRemoved never fire).
// Reports are 65 bytes, report ID first: WriteOutput hands Outputs.DataBuf[1..] to the simulated
// bootloader, ReadInput puts its reply in Inputs.DataBuf[1..] (report ID 0 in [0]); false when none waits.
//
// The simulated bootloader (CyHidDevice.Bootloader) takes packets
//   0x01, command, length u16, data, checksum u16 (two's complement of the sum of the bytes before it), 0x17
// and answers in the same form with a status byte in the command's place. It keeps the rows it is
// programmed with (Rows) and answers from them:
//   0x38 enter:        data empty or a 6-byte key (any key is accepted); reply silicon ID 0x2E123069 (u32),
//                      silicon revision 0x00, bootloader version 0x01 0x01 0x00.
//                      A .cyacd header matching it is "2E12306900" followed by the checksum type "00".
//   0x32 flash size:   array ID; array 0 only, reply first row 0 and last row 255 (u16 each).
//   0x37 send data:    bytes kept for the next program row.
//   0x39 program row:  array ID, row u16, data; stores the kept bytes plus data as the row.
//   0x3A verify row:   array ID, row u16; reply u8 = two's complement of the byte sum of the stored row.
//   0x31 verify application checksum: reply u8 = 1 when any row was programmed, else 0.
//   0x3B exit:         no reply.
// Status bytes: 0x00 success, 0x02 malformed packet, unknown command or wrong data length,
// 0x03 array or row outside the flash (flash size, program row, verify row), 0x05 wrong packet checksum.
using System;
using System.Collections.Generic;

namespace CyUSB
{
    public static class CyConst
    {
        public const byte DEVICES_HID = 0x04;
    }

    public class USBDevice
    {
    }

    public class USBDeviceList
    {
        private readonly CyHidDevice device = new CyHidDevice();

        public USBDeviceList(byte deviceMask)
        {
        }

        public event EventHandler DeviceAttached { add { } remove { } }
        public event EventHandler DeviceRemoved { add { } remove { } }

        public USBDevice this[int vid, int pid]
        {
            get { return vid == 0x04B4 && pid == 0xB71D ? device : null; }
        }
    }

    public class CyHidReport
    {
        public byte ID;
        public byte[] DataBuf = new byte[65];
    }

    public class CyHidDevice : USBDevice
    {
        public static SimulatedBootloader Bootloader { get; } = new SimulatedBootloader();

        public CyHidReport Inputs { get; } = new CyHidReport();
        public CyHidReport Outputs { get; } = new CyHidReport();

        public bool WriteOutput()
        {
            byte[] packet = new byte[Outputs.DataBuf.Length - 1];
            Array.Copy(Outputs.DataBuf, 1, packet, 0, packet.Length);
            Bootloader.receive(packet);
            return true;
        }

        public bool ReadInput()
        {
            byte[] reply = Bootloader.takeReply();
            if (reply == null)
                return false;
            Array.Clear(Inputs.DataBuf, 0, Inputs.DataBuf.Length);
            Array.Copy(reply, 0, Inputs.DataBuf, 1, reply.Length);
            return true;
        }
    }

    public class SimulatedBootloader
    {
        public const uint SILICON_ID = 0x2E123069;
        public const byte SILICON_REVISION = 0x00;
        public const ushort FIRST_ROW = 0;
        public const ushort LAST_ROW = 255;

        private const byte ERR_PACKET = 0x02;
        private const byte ERR_ROW = 0x03;
        private const byte ERR_CHECKSUM = 0x05;

        private readonly Dictionary<(byte ArrayId, ushort Row), byte[]> rows = new Dictionary<(byte ArrayId, ushort Row), byte[]>();
        private readonly List<byte> sentData = new List<byte>();
        private byte[] reply;

        /// <summary>Programmed rows by array ID and row number.</summary>
        public IReadOnlyDictionary<(byte ArrayId, ushort Row), byte[]> Rows { get { return rows; } }

        internal byte[] takeReply()
        {
            byte[] r = reply;
            reply = null;
            return r;
        }

        internal void receive(byte[] packet)
        {
            int length = packet[2] | packet[3] << 8;
            if (packet[0] != 0x01 || length + 7 > packet.Length || packet[length + 6] != 0x17)
            {
                answer(ERR_PACKET);
                return;
            }
            if ((ushort)(packet[length + 4] | packet[length + 5] << 8) != (ushort)(-sum(packet, 0, length + 4)))
            {
                answer(ERR_CHECKSUM);
                return;
            }
            byte[] data = new byte[length];
            Array.Copy(packet, 4, data, 0, length);
            bool rowCommand = packet[1] == 0x39 || packet[1] == 0x3A;
            if (rowCommand && length < 3)
            {
                answer(ERR_PACKET);
                return;
            }
            byte arrayId = rowCommand ? data[0] : (byte)0;
            ushort rowNum = rowCommand ? (ushort)(data[1] | data[2] << 8) : (ushort)0;
            if (rowCommand && (arrayId != 0 || rowNum > LAST_ROW))
            {
                sentData.Clear();
                answer(ERR_ROW);
                return;
            }

            switch (packet[1])
            {
                case 0x38:
                    if (length != 0 && length != 6)
                        answer(ERR_PACKET);
                    else
                    {
                        byte[] id = BitConverter.GetBytes(SILICON_ID);
                        answer(0, id[0], id[1], id[2], id[3], SILICON_REVISION, 0x01, 0x01, 0x00);
                    }
                    break;
                case 0x32:
                    if (length != 1)
                        answer(ERR_PACKET);
                    else if (data[0] != 0)
                        answer(ERR_ROW);
                    else
                        answer(0, FIRST_ROW & 0xFF, FIRST_ROW >> 8, LAST_ROW & 0xFF, LAST_ROW >> 8);
                    break;
                case 0x37:
                    sentData.AddRange(data);
                    answer(0);
                    break;
                case 0x39:
                    for (int i = 3; i < length; i++)
                        sentData.Add(data[i]);
                    rows[(arrayId, rowNum)] = sentData.ToArray();
                    sentData.Clear();
                    answer(0);
                    break;
                case 0x3A:
                    byte[] row;
                    if (!rows.TryGetValue((arrayId, rowNum), out row))
                        row = new byte[0];
                    answer(0, (byte)(-sum(row, 0, row.Length)));
                    break;
                case 0x31:
                    answer(0, (byte)(rows.Count > 0 ? 1 : 0));
                    break;
                case 0x3B:
                    break;
                default:
                    answer(ERR_PACKET);
                    break;
            }
        }

        private void answer(byte status, params byte[] data)
        {
            reply = new byte[data.Length + 7];
            reply[0] = 0x01;
            reply[1] = status;
            reply[2] = (byte)data.Length;
            reply[3] = (byte)(data.Length >> 8);
            Array.Copy(data, 0, reply, 4, data.Length);
            ushort checksum = (ushort)(-sum(reply, 0, data.Length + 4));
            reply[data.Length + 4] = (byte)checksum;
            reply[data.Length + 5] = (byte)(checksum >> 8);
            reply[data.Length + 6] = 0x17;
        }

        private static int sum(byte[] bytes, int start, int count)
        {
            int total = 0;
            for (int i = start; i < start + count; i++)
                total += bytes[i];
            return total;
        }
    }
}
