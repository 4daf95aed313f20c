/*
 * Shows a dialog that checks an encrypted firmware file beside the executable, waits for a USB HID
 * bootloader device, and then programs it. On Shown, the header line of the file is decrypted to
 * get a security key, and USB attach/remove handlers are hooked. Whenever the device is found, the
 * delegates of this class are placed into comm_data and cfile_access and handed to
 * WDTBootloaderUtils.CyBtldr_Program. That routine then pulls decrypted lines through ReadLine,
 * moves 64-byte HID reports through WriteData and ReadData, and reports rows to ProgressUpdate.
 * sourceFile and complete_key are shared by these callbacks, so both must be set in Shown before
 * programming starts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using CyUSB;

namespace WirelessDepthTracker
{
    public partial class ChangeFirmwareForm : Form
    {
        /// <summary>
        /// Delegate tables are filled in checkWDTConnection just before each programming call, so
        /// they always point at this form's methods.
        /// </summary>
        private WDTBootloaderUtils.CyBtldr_CommunicationsData comm_data = new WDTBootloaderUtils.CyBtldr_CommunicationsData();
        private WDTBootloaderUtils.CyBtldr_CustomFileAccess cfile_access = new WDTBootloaderUtils.CyBtldr_CustomFileAccess();
        /// <summary>
        /// Vendor and product IDs used by GetHidDevice to index the CyUSB HID device list.
        /// </summary>
        const int VID = 0x04B4;
        const int PID = 0xB71D;
        private const string firmwareFilename = "WDT.wfu";
        /// <summary>
        /// Fixed prefix of the decryption passphrase; the other 44 characters come from the file's
        /// header line.
        /// </summary>
        private const string fixed_key = "FIRMWARE_KEY_PLACEHOLDER";
        
        #region ERROR_CODES

        internal const int ERR_SUCCESS = 0;
        internal const int ERR_OPEN = 1;
        internal const int ERR_CLOSE = 2;
        internal const int ERR_READ = 3;
        internal const int ERR_WRITE = 4;

        #endregion

        /// <summary>
        /// Reference to the owner form, kept from the constructor.
        /// </summary>
        private MainForm ownerForm;
        public CyHidDevice bootLoaderHIDDevice;
        public USBDeviceList usbHIDDevices;
        string updateFilename;
        private string complete_key;

        /// <summary>
        /// Stays open from Shown until programming ends or the form closes, because ReadLine reads
        /// from its current position.
        /// </summary>
        StreamReader sourceFile;
        
        private ulong packedTimeMillis;
        private ushort firmwareVersion;
        /// <summary>
        /// Parsed from the fourth field of the decrypted header; zero means no key is passed to the
        /// bootloader.
        /// </summary>
        private ulong security_key;

        //Key Size
        private const int Keysize = 256;
        //Derivation iterations
        private const int DerivationIterations = 1000;
        /// <summary>
        /// Accumulated as a double so fractional steps add up before being truncated for the
        /// progress bar.
        /// </summary>
        private double progressBarProgress;
        private double progressBarStepSize;

        public ChangeFirmwareForm(MainForm owner)
        {
            InitializeComponent();
            ownerForm = owner;
            usbHIDDevices = new USBDeviceList(CyConst.DEVICES_HID);
            // The firmware file is looked up next to the running assembly, not in the working
            // directory.
            updateFilename = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + firmwareFilename;
        }

        /// <summary>
        /// Resets the status text and progress bar as well as the titles, so the same instance can
        /// be shown again.
        /// </summary>
        public void setTitleUpgrade(bool isUpgrade)
        {
            if (isUpgrade)
            {
                this.Text = "Update Firmware";
                lblInstructionTitle.Text = "Follow steps below to update WDT Firmware:";
            }
            else
            {
                this.Text = "Replace Firmware";
                lblInstructionTitle.Text = "Follow steps below to replace WDT Firmware:";
            }
            lblUpdateStatus.Text = "Waiting for WDT to connect..";
            pbUpgrade.Value = 0;
        }

        private void ChangeFirmwareForm_Shown(object sender, EventArgs e)
        {
            btnCancel.Enabled = true;
            pbUpgrade.Value = 0;
            if (File.Exists(updateFilename))
            {
                try
                {
                    // Counts all lines minus two, one of them the header read below; for example,
                    // 102 lines give 100 steps of 1.0 percent each.
                    int totalLines = File.ReadAllLines(updateFilename).Length - 2;
                    progressBarStepSize = 100.0 / totalLines;
                    sourceFile = File.OpenText(updateFilename);

                    string hashLine = sourceFile.ReadLine();
                    // A header of 60 characters or fewer cannot hold the 16-character prefix plus
                    // the 44-character key part, so it counts as corrupt.
                    if (hashLine != null && hashLine.Length > 60)
                    {
                        // Characters 16 to 59 are the key part; removing them below leaves the
                        // Base64 ciphertext joined from the rest.
                        string partialkey = hashLine.Substring(16, 44);

                        complete_key = fixed_key + partialkey;

                        string ciphertext = hashLine.Remove(16, 44);
                        string decrypted = Decrypt(ciphertext, complete_key);
                        // The plaintext must be four comma-separated fields with "WDT" first:
                        // packed time, firmware version and security key follow.
                        string[] fileVerify = decrypted.Split(',');
                        if (fileVerify != null && fileVerify.Length == 4 && fileVerify[0] == "WDT")
                        {
                            if (fileVerify[0] == "WDT")
                            {
                                // TryParse leaves zero in a field that fails to parse.
                                UInt64.TryParse(fileVerify[1], out packedTimeMillis);
                                UInt16.TryParse(fileVerify[2], out firmwareVersion);
                                UInt64.TryParse(fileVerify[3], out security_key);
                                // if everything is verified
                                usbHIDDevices.DeviceAttached += usbHIDDevices_DeviceChecker;
                                // Both events go to the same checker, so any attach or removal
                                // rechecks for the device; the direct call handles a device that
                                // is already connected.
                                usbHIDDevices.DeviceRemoved += usbHIDDevices_DeviceChecker;
                                checkWDTConnection();
                            }
                        }
                        else
                        {
                            sourceFile.Close();
                            MessageBox.Show(this, "Error, firmware file corrupted, please reinstall WDT software!");
                            this.DialogResult = DialogResult.Cancel;
                            this.Close();
                        }
                    }
                    else
                    {
                        sourceFile.Close();
                        MessageBox.Show(this, "Error, firmware file corrupted, please reinstall WDT software!");
                        this.DialogResult = DialogResult.Cancel;
                        this.Close();
                    }
                }
                catch
                {
                    if (sourceFile != null)
                    {
                        sourceFile.Close();
                    }

                    MessageBox.Show(this, "Error while verifying firmware file, please reinstall WDT software!");
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
            }
            else
            {
                MessageBox.Show(this, "Error, firmware file not found, please reinstall WDT software!");
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        private void usbHIDDevices_DeviceChecker(object sender, EventArgs e)
        {
            checkWDTConnection();
        }

        /// <summary>
        /// Does nothing while the device is absent; once found, programming runs to completion
        /// inside this call and the form closes afterwards.
        /// </summary>
        private void checkWDTConnection()
        {
            if (GetHidDevice())
            {
                // Cancel is disabled because programming cannot be stopped midway from this form.
                btnCancel.Enabled = false;
                lblUpdateStatus.Text = "Connected to WDT, programming firmware...";
                // run programming firmware
                byte[] security_key_bytes = BitConverter.GetBytes(security_key);
                // Reversing gives most-significant-first order; for 0x112233445566 the bytes
                // become 00 00 11 22 33 44 55 66.
                Array.Reverse(security_key_bytes);
                if (security_key == 0)
                {
                    security_key_bytes = null;
                }
                else
                {
                    // Shifts the low six bytes to the front, so the example yields 11 22 33 44 55
                    // 66 in positions 0 to 5.
                    for (int i = 0; i < 6; i++)
                    {
                        security_key_bytes[i] = security_key_bytes[i + 2];
                    }
                }

                comm_data.OpenConnection = OpenConnection;
                comm_data.CloseConnection = CloseConnection;
                comm_data.ReadData = ReadData;
                comm_data.WriteData = WriteData;
                // Matches the 64-byte report payload that WriteData copies into a local buffer.
                comm_data.MaxTransferSize = 64;

                cfile_access.OpenDataFile = OpenDataFile;
                cfile_access.ReadLine = ReadLine;
                cfile_access.CloseDataFile = CloseDataFile;

                // Reset so that a repeated attempt starts the bar from zero.
                progressBarProgress = 0;
                pbUpgrade.Value = 0;
                WDTBootloaderUtils.CyBtldr_ProgressUpdate progressCallback = new WDTBootloaderUtils.CyBtldr_ProgressUpdate(ProgressUpdate);
                ReturnCodes return_code = (ReturnCodes)WDTBootloaderUtils.CyBtldr_Program(ref cfile_access, security_key_bytes, 1, ref comm_data, progressCallback);
                if (return_code == ReturnCodes.CYRET_SUCCESS)
                {
                    lblUpdateStatus.Text = "Programming complete";
                    MessageBox.Show("Firmware programming completed successfully");
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    lblUpdateStatus.Text = "Error!!!";
                    MessageBox.Show("Error while programming firmware, please try again.\nIf still unsuccessful please contact Northgate Instruments for support.");
                    this.DialogResult = DialogResult.Abort;
                }
                // Cleanup runs whether programming succeeded or failed, so a later device event
                // cannot start programming again.
                sourceFile.Close();
                usbHIDDevices.DeviceAttached -= usbHIDDevices_DeviceChecker;
                usbHIDDevices.DeviceRemoved -= usbHIDDevices_DeviceChecker;
                complete_key = null;
                this.Close();
            }
        }

        /// <summary>
        /// Looks the device up again on every call and stores it in bootLoaderHIDDevice, which
        /// ReadData and WriteData use; any exception from the lookup is reported as not ready.
        /// </summary>
        public bool GetHidDevice()
        {
            bool isReady = false;
            try
            {
                bootLoaderHIDDevice = usbHIDDevices[VID, PID] as CyHidDevice;
                if (bootLoaderHIDDevice != null)
                {
                    isReady = true;
                }
                else
                {
                    isReady = false;
                }

                return isReady;
            }
            catch
            {
                return isReady;
            }
        }

        public int OpenConnection()
        {
            return (GetHidDevice() == true) ? ERR_SUCCESS : ERR_OPEN;
        }

        /// <summary>
        /// Only drops the device reference and always reports success.
        /// </summary>
        public int CloseConnection()
        {
            //I have a non-closable HID stream.
            bootLoaderHIDDevice = null;
            return 0;
        }

        /// <summary>
        /// Reads one input report and copies it out starting at index 1, skipping the report ID
        /// byte at index 0.
        /// </summary>
        public int ReadData(IntPtr buffer, int size)
        {
            int return_code;
            bool success = false;
            byte[] local_buffer = new byte[size];

            if (GetHidDevice())
            {
                success = (bootLoaderHIDDevice.ReadInput() == true);
                local_buffer = bootLoaderHIDDevice.Inputs.DataBuf;
                Marshal.Copy(local_buffer, 1, buffer, Math.Min(size, local_buffer.Length));

                return_code = (success == true) ? ERR_SUCCESS : ERR_READ;
            }
            else
            {
                return_code = ERR_READ;
            }
            return return_code;
        }

        /// <summary>
        /// Builds an output report with the report ID in byte 0 and the caller's size bytes in
        /// positions 1 to size.
        /// </summary>
        public int WriteData(IntPtr buffer, int size)
        {
            byte[] local_buffer = new byte[64];
            bool return_code = true;

            Marshal.Copy(buffer, local_buffer, 0, size);

            if (GetHidDevice())
            {
                bootLoaderHIDDevice.Outputs.DataBuf[0] = bootLoaderHIDDevice.Outputs.ID;

                for (int i = 1; i <= size; i++)
                    bootLoaderHIDDevice.Outputs.DataBuf[i] = local_buffer[i - 1];

                return_code = (bootLoaderHIDDevice.WriteOutput() == true);

                if (return_code == true)
                {
                    return ERR_SUCCESS;
                }

                return ERR_WRITE;
            }

            return ERR_WRITE;
        }
        
        /// <summary>
        /// Each callback adds one step regardless of its arguments; Refresh repaints while the
        /// programming call is still running inside checkWDTConnection.
        /// </summary>
        public void ProgressUpdate(byte arrayID, ushort rowNum)
        {
            progressBarProgress += progressBarStepSize;
            pbUpgrade.Value = (int)progressBarProgress;
            Refresh();
        }

        /// <summary>
        /// The file is already open from Shown, so opening here only reports success.
        /// </summary>
        public int OpenDataFile()
        {
            return 0;
        }

        /// <summary>
        /// Decrypts the next line, writes its ASCII length as a 32-bit integer to size, and copies
        /// the bytes to buffer; returns 2 once the stream is exhausted.
        /// </summary>
        public int ReadLine(IntPtr size, IntPtr buffer)
        {
            int returnCode = 0;
            if (!sourceFile.EndOfStream)
            {
                string newLine = Decrypt(sourceFile.ReadLine(), complete_key);
                byte[] txstr = Encoding.ASCII.GetBytes(newLine);

                Marshal.WriteInt32(size, txstr.Length);
                Marshal.Copy(txstr, 0, buffer, txstr.Length);
            }
            else
            {
                returnCode = 2;
            }
            return returnCode;
        }

        /// <summary>
        /// Reports success without closing; the form closes sourceFile itself after programming or
        /// on cancel.
        /// </summary>
        public int CloseDataFile()
        {
            return 0;
        }

        /// <summary>
        /// Uses PBKDF2 with 1000 iterations over the 32-byte salt to derive a 32-byte key, then
        /// decrypts with Rijndael at a 256-bit block size in CBC mode with PKCS7 padding.
        /// </summary>
        public static string Decrypt(string cipherText, string passPhrase)
        {
            // Get the complete stream of bytes that represent:
            // [32 bytes of Salt] + [32 bytes of IV] + [n bytes of CipherText]
            var cipherTextBytesWithSaltAndIv = Convert.FromBase64String(cipherText);
            // Get the saltbytes by extracting the first 32 bytes from the supplied cipherText bytes.
            var saltStringBytes = cipherTextBytesWithSaltAndIv.Take(Keysize / 8).ToArray();
            // Get the IV bytes by extracting the next 32 bytes from the supplied cipherText bytes.
            var ivStringBytes = cipherTextBytesWithSaltAndIv.Skip(Keysize / 8).Take(Keysize / 8).ToArray();
            // Get the actual cipher text bytes by removing the first 64 bytes from the cipherText string.
            var cipherTextBytes = cipherTextBytesWithSaltAndIv.Skip((Keysize / 8) * 2).Take(cipherTextBytesWithSaltAndIv.Length - ((Keysize / 8) * 2)).ToArray();
            using (var password = new Rfc2898DeriveBytes(passPhrase, saltStringBytes, DerivationIterations))
            {
                var keyBytes = password.GetBytes(Keysize / 8);
                using (var symmetricKey = new RijndaelManaged())
                {
                    symmetricKey.BlockSize = Keysize;
                    symmetricKey.Mode = CipherMode.CBC;
                    symmetricKey.Padding = PaddingMode.PKCS7;
                    using (var decryptor = symmetricKey.CreateDecryptor(keyBytes, ivStringBytes))
                    {
                        using (var memoryStream = new MemoryStream(cipherTextBytes))
                        {
                            using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                            {
                                var plainTextBytes = new byte[cipherTextBytes.Length];
                                // A single Read into a buffer sized to the ciphertext; the
                                // returned count trims the padding from the result.
                                var decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                                memoryStream.Close();
                                cryptoStream.Close();
                                return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Releases the file, the USB handlers and the key before closing with Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (sourceFile != null)
            {
                sourceFile.Close();
            }
            usbHIDDevices.DeviceAttached -= usbHIDDevices_DeviceChecker;
            usbHIDDevices.DeviceRemoved -= usbHIDDevices_DeviceChecker;
            complete_key = null;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void ChangeFirmwareForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing by the title bar skips btnCancel_Click, so the firmware file and the USB
            // handlers are released here too.
            if (sourceFile != null)
            {
                sourceFile.Close();
            }
            usbHIDDevices.DeviceAttached -= usbHIDDevices_DeviceChecker;
            usbHIDDevices.DeviceRemoved -= usbHIDDevices_DeviceChecker;
            complete_key = null;
        }
    }
}
