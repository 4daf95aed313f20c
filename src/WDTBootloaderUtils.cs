/*
 * Programs a device through its bootloader from a .cyacd text file, using only the file and link
 * delegates the caller supplies. CyBtldr_Program reads and checks the file's header line, opens
 * the connection and hands over to programDevice. programDevice enters the bootloader and, for
 * each row line, asks for the array's flash range once, sends the row in packets, programs it and
 * verifies it; it then checks the application checksum and exits. sendCommand frames every packet
 * and checks every reply, while readLine and hexBytes turn file lines into bytes. Three unmanaged
 * buffers are allocated once in CyBtldr_Program and passed down to every call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

namespace WirelessDepthTracker
{
    // =============================================================================
    /// <summary>
    /// Host side of the WDT's USB bootloader: programs the rows of a .cyacd file through the
    /// file access and communications functions given by the caller (see ChangeFirmwareForm).
    /// </summary>
    // =============================================================================
    public static class WDTBootloaderUtils
    {
        // -----------------
        // declare constants
        private const byte PACKET_START = 0x01;
        private const byte PACKET_END = 0x17;
        private const int PACKET_OVERHEAD = 7;          // start, command, length u16, checksum u16, end
        private const int ROW_HEADER_SIZE = 3;          // array ID, row u16
        private const int LINE_BUFFER_SIZE = 4096;

        private const byte CMD_VERIFY_CHECKSUM = 0x31;
        private const byte CMD_GET_FLASH_SIZE = 0x32;
        private const byte CMD_SEND_DATA = 0x37;
        private const byte CMD_ENTER_BOOTLOADER = 0x38;
        private const byte CMD_PROGRAM_ROW = 0x39;
        private const byte CMD_VERIFY_ROW = 0x3A;
        private const byte CMD_EXIT_BOOTLOADER = 0x3B;

        // -----------------
        // delegates given by the caller
        public delegate int CyBtldr_OpenConnection();
        public delegate int CyBtldr_CloseConnection();
        public delegate int CyBtldr_ReadData(IntPtr buffer, int size);
        public delegate int CyBtldr_WriteData(IntPtr buffer, int size);
        public delegate int CyBtldr_OpenDataFile();
        /// <summary>
        /// The delegate writes the line's byte count as an Int32 at size and the line's bytes at
        /// buffer; readLine copies exactly that count, and the buffer it passes is LINE_BUFFER_SIZE
        /// bytes.
        /// </summary>
        public delegate int CyBtldr_ReadLine(IntPtr size, IntPtr buffer);
        public delegate int CyBtldr_CloseDataFile();
        public delegate void CyBtldr_ProgressUpdate(byte arrayID, ushort rowNum);

        /// <summary>Functions that talk to the bootloader; each returns 0 on success.</summary>
        public struct CyBtldr_CommunicationsData
        {
            public CyBtldr_OpenConnection OpenConnection;
            public CyBtldr_CloseConnection CloseConnection;
            public CyBtldr_ReadData ReadData;
            public CyBtldr_WriteData WriteData;
            /// <summary>
            /// Sizes the packet buffer and every reply read, and caps each outgoing packet, data
            /// plus PACKET_OVERHEAD, at this many bytes.
            /// </summary>
            public int MaxTransferSize;
        }

        /// <summary>Functions that read the .cyacd file line by line; ReadLine returns non-zero at the end.</summary>
        public struct CyBtldr_CustomFileAccess
        {
            public CyBtldr_OpenDataFile OpenDataFile;
            public CyBtldr_ReadLine ReadLine;
            public CyBtldr_CloseDataFile CloseDataFile;
        }

        // =============================================================================
        /// <summary>
        /// Programs and verifies every row of the data file, then checks the application and leaves the bootloader.
        /// securityKey holds the 6-byte bootloader key in its first 6 bytes, or is null when there is none.
        /// Returns a ReturnCodes value.
        /// </summary>
        // =============================================================================
        public static int CyBtldr_Program(ref CyBtldr_CustomFileAccess fileAccess, byte[] securityKey, byte appId,
            ref CyBtldr_CommunicationsData comm, CyBtldr_ProgressUpdate progress)
        {
            // The ref structs are copied into locals, so nothing below writes back to the caller's
            // structs.
            CyBtldr_CustomFileAccess file = fileAccess;
            CyBtldr_CommunicationsData link = comm;
            // Every readLine and sendCommand call below reuses these buffers, and the finally
            // block frees them on every path, including exceptions.
            IntPtr lineSize = Marshal.AllocHGlobal(sizeof(int));
            IntPtr lineBuffer = Marshal.AllocHGlobal(LINE_BUFFER_SIZE);
            IntPtr packetBuffer = Marshal.AllocHGlobal(link.MaxTransferSize);
            // The code is narrowed as the run gets further: a file error until the header is
            // valid, then a communication error until the connection opens, then whatever
            // programDevice returns.
            ReturnCodes result = ReturnCodes.CYRET_ERR_FILE;
            try
            {
                if (file.OpenDataFile() == 0)
                {
                    // The first line is the bare 12-digit hex header with no ':'. An empty file
                    // gives null here and ends as CYRET_ERR_FILE.
                    byte[] header = hexBytes(readLine(file, lineSize, lineBuffer));
                    if (header != null && header.Length == 6)
                    {
                        result = ReturnCodes.CYRET_ERR_COMM;
                        if (link.OpenConnection() == 0)
                        {
                            result = programDevice(file, link, lineSize, lineBuffer, packetBuffer, header, securityKey, progress);
                            // A failed close only replaces a success, so the first error found is
                            // the one reported.
                            if (link.CloseConnection() != 0 && result == ReturnCodes.CYRET_SUCCESS)
                                result = ReturnCodes.CYRET_ERR_COMM;
                        }
                    }
                    file.CloseDataFile();
                }
            }
            finally
            {
                Marshal.FreeHGlobal(lineSize);
                Marshal.FreeHGlobal(lineBuffer);
                Marshal.FreeHGlobal(packetBuffer);
            }
            return (int)result;
        }

        // -----------------------------------------------------------------------------
        // enters the bootloader, programs and verifies each row, checks the application and exits
        private static ReturnCodes programDevice(CyBtldr_CustomFileAccess file, CyBtldr_CommunicationsData comm,
            IntPtr lineSize, IntPtr lineBuffer, IntPtr packetBuffer, byte[] header, byte[] securityKey, CyBtldr_ProgressUpdate progress)
        {
            byte[] reply;
            // A non-null key must have at least 6 bytes, or Array.Copy throws. Without a key, the
            // enter command carries no data.
            byte[] key = new byte[securityKey == null ? 0 : 6];
            if (securityKey != null)
                Array.Copy(securityKey, key, 6);
            ReturnCodes result = sendCommand(comm, packetBuffer, CMD_ENTER_BOOTLOADER, key, 8, out reply);
            if (result != ReturnCodes.CYRET_SUCCESS)
                return result;
            // The first four reply bytes, read with BitConverter in machine order, must equal
            // header bytes 0 to 3 taken big-endian, and reply byte 4 must equal header byte 4. For
            // example, header 11 22 33 44 needs reply bytes 44 33 22 11 on a little-endian
            // machine. Header byte 5 is not compared.
            if (BitConverter.ToUInt32(reply, 0) != (uint)(header[0] << 24 | header[1] << 16 | header[2] << 8 | header[3]) || reply[4] != header[4])
                return ReturnCodes.CYRET_ERR_DEVICE;

            // first and last flash row of each array ID seen so far
            Dictionary<byte, ushort[]> flashSizes = new Dictionary<byte, ushort[]>();
            // This is the number of data bytes that fit in one packet after the 7 framing bytes.
            int maxData = comm.MaxTransferSize - PACKET_OVERHEAD;
            string line;
            // The loop ends only at the end of the file. A blank line trims to "", lacks the ':'
            // and fails as a file error.
            while ((line = readLine(file, lineSize, lineBuffer)) != null)
            {
                // ':' array ID, row u16, size u16, data, checksum (all big-endian hex)
                byte[] row = line.StartsWith(":") ? hexBytes(line.Substring(1)) : null;
                // The size field must match the data length. For example, ":00000500 02AABB94"
                // without the space gives 8 bytes: array 0, row 5, size 2, data AA BB and checksum
                // 94, and 8 = 6 + 2.
                if (row == null || row.Length < 6 || row.Length != 6 + (row[3] << 8 | row[4]))
                    return ReturnCodes.CYRET_ERR_FILE;
                // All bytes of the row, its checksum included, must sum to 0 modulo 256: in the
                // example, 0x05 + 0x02 + 0xAA + 0xBB + 0x94 = 0x200.
                if ((byte)byteSum(row, row.Length) != 0)
                    return ReturnCodes.CYRET_ERR_CHECKSUM;
                byte arrayId = row[0];
                ushort rowNum = (ushort)(row[1] << 8 | row[2]);
                byte[] data = new byte[row.Length - 6];
                Array.Copy(row, 5, data, 0, data.Length);

                // The flash range is asked for only once per array ID. The reply holds the first
                // and last row as two u16s, read with BitConverter.
                if (!flashSizes.ContainsKey(arrayId))
                {
                    result = sendCommand(comm, packetBuffer, CMD_GET_FLASH_SIZE, new byte[] { arrayId }, 4, out reply);
                    if (result != ReturnCodes.CYRET_SUCCESS)
                        return result;
                    flashSizes[arrayId] = new ushort[] { BitConverter.ToUInt16(reply, 0), BitConverter.ToUInt16(reply, 2) };
                }
                // Both bounds are inclusive.
                if (rowNum < flashSizes[arrayId][0] || rowNum > flashSizes[arrayId][1])
                    return ReturnCodes.CYRET_ERR_ROW;

                // earlier parts of the row go with send data, the last part with program row
                int offset = 0;
                // The last part goes with a 3-byte row header, so it may carry only maxData - 3
                // bytes. For example, with MaxTransferSize 64, maxData is 57, and 128 data bytes
                // go out as two 57-byte send-data packets and then a program row with 14 bytes.
                while (data.Length - offset > maxData - ROW_HEADER_SIZE)
                {
                    byte[] part = new byte[Math.Min(maxData, data.Length - offset)];
                    Array.Copy(data, offset, part, 0, part.Length);
                    offset += part.Length;
                    result = sendCommand(comm, packetBuffer, CMD_SEND_DATA, part, 0, out reply);
                    if (result != ReturnCodes.CYRET_SUCCESS)
                        return result;
                }
                byte[] program = new byte[ROW_HEADER_SIZE + data.Length - offset];
                program[0] = arrayId;
                // The row number is sent little-endian, unlike the big-endian row number in the
                // file line.
                program[1] = (byte)rowNum;
                program[2] = (byte)(rowNum >> 8);
                Array.Copy(data, offset, program, ROW_HEADER_SIZE, data.Length - offset);
                result = sendCommand(comm, packetBuffer, CMD_PROGRAM_ROW, program, 0, out reply);
                if (result != ReturnCodes.CYRET_SUCCESS)
                    return result;

                result = sendCommand(comm, packetBuffer, CMD_VERIFY_ROW, new byte[] { arrayId, (byte)rowNum, (byte)(rowNum >> 8) }, 1, out reply);
                if (result != ReturnCodes.CYRET_SUCCESS)
                    return result;
                // The device must answer with the two's complement of the row's data sum. For data
                // AA BB, the sum is 0x165, so the expected reply is 0x9B.
                if (reply[0] != (byte)(-byteSum(data, data.Length)))
                    return ReturnCodes.CYRET_ERR_VERIFY;

                // Progress is reported only after a row has been verified.
                if (progress != null)
                    progress(arrayId, rowNum);
            }

            result = sendCommand(comm, packetBuffer, CMD_VERIFY_CHECKSUM, new byte[0], 1, out reply);
            if (result != ReturnCodes.CYRET_SUCCESS)
                return result;
            // A zero reply means the device rejected the application checksum; any other value
            // passes.
            if (reply[0] == 0)
                return ReturnCodes.CYRET_ERR_CHECKSUM;

            // A replyLength of -1 means no reply is read, so success here means only that the
            // write succeeded.
            return sendCommand(comm, packetBuffer, CMD_EXIT_BOOTLOADER, new byte[0], -1, out reply);
        }

        // -----------------------------------------------------------------------------
        // sends one packet and, unless replyLength is -1, reads the reply and returns its data in reply
        private static ReturnCodes sendCommand(CyBtldr_CommunicationsData comm, IntPtr buffer, byte command, byte[] data,
            int replyLength, out byte[] reply)
        {
            reply = null;
            // The layout is start, command, length (u16, little-endian), data, checksum (u16,
            // little-endian), end. The caller keeps the whole packet within MaxTransferSize, the
            // size of the unmanaged buffer it fills.
            byte[] packet = new byte[data.Length + PACKET_OVERHEAD];
            packet[0] = PACKET_START;
            packet[1] = command;
            packet[2] = (byte)data.Length;
            packet[3] = (byte)(data.Length >> 8);
            Array.Copy(data, 0, packet, 4, data.Length);
            // The checksum is the negated sum of all bytes before it, truncated to u16. For the
            // exit packet 01 3B 00 00 the sum is 0x3C, giving 0xFFC4, written C4 FF.
            ushort checksum = (ushort)(-byteSum(packet, data.Length + 4));
            packet[data.Length + 4] = (byte)checksum;
            packet[data.Length + 5] = (byte)(checksum >> 8);
            packet[data.Length + 6] = PACKET_END;

            Marshal.Copy(packet, 0, buffer, packet.Length);
            if (comm.WriteData(buffer, packet.Length) != 0)
                return ReturnCodes.CYRET_ERR_COMM;
            if (replyLength < 0)
                return ReturnCodes.CYRET_SUCCESS;

            // A full MaxTransferSize is always read, whatever reply length is expected.
            byte[] response = new byte[comm.MaxTransferSize];
            if (comm.ReadData(buffer, response.Length) != 0)
                return ReturnCodes.CYRET_ERR_COMM;
            Marshal.Copy(buffer, response, 0, response.Length);

            // start, status, length u16, data, checksum u16, end
            int length = response[2] | response[3] << 8;
            // The framing is checked before the status, and the length bound keeps the end and
            // checksum indexes inside the response.
            if (response[0] != PACKET_START || length + PACKET_OVERHEAD > response.Length || response[length + 6] != PACKET_END
                || (ushort)(response[length + 4] | response[length + 5] << 8) != (ushort)(-byteSum(response, length + 4)))
                return ReturnCodes.CYRET_ERR_DATA;
            // A well-framed reply with a nonzero status is reported as a bootloader error.
            if (response[1] != 0)
                return ReturnCodes.CYRET_ERR_BTLDR;
            // The data length must match exactly, so callers can index reply without further
            // checks.
            if (length != replyLength)
                return ReturnCodes.CYRET_ERR_DATA;
            reply = new byte[length];
            Array.Copy(response, 4, reply, 0, length);
            return ReturnCodes.CYRET_SUCCESS;
        }

        // -----------------------------------------------------------------------------
        // reads the next line of the data file, or returns null at its end
        private static string readLine(CyBtldr_CustomFileAccess file, IntPtr size, IntPtr buffer)
        {
            if (file.ReadLine(size, buffer) != 0)
                return null;
            // Only the count written by the delegate is copied. Trim then drops trailing CR/LF and
            // spaces, so the hex checks see only the digits.
            byte[] text = new byte[Marshal.ReadInt32(size)];
            Marshal.Copy(buffer, text, 0, text.Length);
            return Encoding.ASCII.GetString(text).Trim();
        }

        // -----------------------------------------------------------------------------
        // converts a hex string into bytes, or returns null when it is not one
        private static byte[] hexBytes(string text)
        {
            // Odd-length text cannot be hex pairs. For example, "ABC" gives null, while "0A1B"
            // gives 0A 1B.
            if (text == null || text.Length % 2 != 0)
                return null;
            byte[] bytes = new byte[text.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                // Each two-character pair must parse as hex, or the whole result is null.
                if (!byte.TryParse(text.Substring(i * 2, 2), NumberStyles.AllowHexSpecifier, null, out bytes[i]))
                    return null;
            }
            return bytes;
        }

        // -----------------------------------------------------------------------------
        // sum of the first count bytes
        private static int byteSum(byte[] bytes, int count)
        {
            // The sum is returned as a full int; callers negate it and truncate to a byte or u16
            // to get a two's-complement checksum.
            int sum = 0;
            for (int i = 0; i < count; i++)
                sum += bytes[i];
            return sum;
        }
    }
}
