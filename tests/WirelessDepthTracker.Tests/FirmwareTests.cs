/*
 * Drives the firmware update and replace dialogs end to end: a test writes an encrypted WDT.wfu
 * beside the app, opens a Session and answers the prompts that connecting raises. writeFile builds
 * the file from a firstLine, which carries the random partialKey, and optionally adds an encrypted
 * header line and encrypted rows from row. All of these use the private fixed_key, read by
 * reflection, joined with the same partialKey. runDialog answers Yes to the question and OK to the
 * final message, then returns the dialog once it is hidden. The tests then check its title,
 * result, progress and the rows recorded by CyHidDevice.Bootloader, and Dispose removes the file
 * after every test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using CyUSB;
using Xunit;

namespace WirelessDepthTracker.Tests
{
    public class FirmwareTests : IDisposable
    {
        /// <summary>
        /// Every test writes the file at this one path, beside the assembly holding MainForm, and
        /// Dispose deletes it there.
        /// </summary>
        private static readonly string wfuPath = Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "WDT.wfu");
        /// <summary>
        /// Made once from 32 random bytes (44 Base64 characters); firstLine embeds it in the file
        /// and encrypt appends it to fixed_key, so both must see this same value.
        /// </summary>
        private static readonly string partialKey = Convert.ToBase64String(randomBytes(32));
        private const string HEADER = "2E1230690000";

        [Fact]
        public void UpdateProgramsEveryRow()
        {
            // Rows 0, 1, 2 and 255 of array 0, each with 128 random bytes; row 255 makes the row
            // number's two bytes differ (00 FF).
            Dictionary<ushort, byte[]> rows = new ushort[] { 0, 1, 2, 255 }.ToDictionary(r => r, r => randomBytes(128));
            writeFile(firstLine("WDT,1700000000000,4,12345678901234"), HEADER, rows.Select(r => row(0, r.Key, r.Value)).ToArray());
            Ui.Run(() =>
            {
                using (Session s = new Session(firmware: 3))
                {
                    ChangeFirmwareForm dialog = runDialog(s, "New WDT™ firmware available", "completed successfully");
                    Ui.WaitFor(() => s.Output.Contains("Successfully updated WDT™ firmware."), "the update");
                    Assert.Equal("Update Firmware", dialog.Text);
                    Assert.Equal(100, Ui.Get<ProgressBar>(dialog, "pbUpgrade").Value);
                    foreach (KeyValuePair<ushort, byte[]> r in rows)
                    {
                        // Each row the bootloader received, keyed by (array ID, row), must equal
                        // the bytes written for it.
                        Assert.Equal(r.Value, CyHidDevice.Bootloader.Rows[(0, r.Key)]);
                    }
                }
            });
        }

        [Fact]
        public void ReplaceFirmwareForNewerProtocolReportsMissingFile()
        {
            // With no file present at all, the replace path must report it missing, cancel and
            // never report success.
            File.Delete(wfuPath);
            Ui.Run(() =>
            {
                using (Session s = new Session(protocol: 4))
                {
                    ChangeFirmwareForm dialog = runDialog(s, "newer communication protocol", "firmware file not found");
                    Assert.Equal("Replace Firmware", dialog.Text);
                    Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
                    Assert.DoesNotContain("Successfully replaced", s.Output);
                }
            });
        }

        [Fact]
        public void BadFirmwareFilesAreReported()
        {
            // The cases are an unencrypted first line, a first line with one field fewer and
            // nothing after it, and an otherwise well-formed file whose second row is in array 1.
            string[][] files =
            {
                new[] { "not a firmware file" },
                new[] { firstLine("WDT,1700000000000,4") },
                new[] { firstLine("WDT,1700000000000,4,0"), HEADER, row(0, 0, randomBytes(16)), row(1, 0, randomBytes(16)) },
            };
            // Files, messages and results are matched by index: the first two cancel as corrupted,
            // and the third aborts while programming.
            string[] messages = { "firmware file corrupted", "firmware file corrupted", "Error while programming firmware" };
            DialogResult[] results = { DialogResult.Cancel, DialogResult.Cancel, DialogResult.Abort };
            for (int i = 0; i < files.Length; i++)
            {
                // Skip(1).FirstOrDefault() yields null for a one-line case, which makes writeFile
                // drop both the header and the rows.
                writeFile(files[i][0], files[i].Skip(1).FirstOrDefault(), files[i].Skip(2).ToArray());
                Ui.Run(() =>
                {
                    using (Session s = new Session(firmware: 3))
                    {
                        ChangeFirmwareForm dialog = runDialog(s, "New WDT™ firmware available", messages[i]);
                        Assert.Equal(results[i], dialog.DialogResult);
                        Assert.DoesNotContain("Successfully updated", s.Output);
                    }
                });
            }
        }

        public void Dispose()
        {
            // xUnit makes a new instance per test and calls Dispose after each one, so no test
            // sees a file left by another.
            File.Delete(wfuPath);
        }

        // -----------------------------------------------------------------------------
        // connects, answers the firmware question with Yes and waits for the firmware dialog's message
        private static ChangeFirmwareForm runDialog(Session s, string question, string message)
        {
            ChangeFirmwareForm dialog = null;
            // Both answers and the dialog hook are registered before Connect, so they are in place
            // for any prompt it raises.
            Ui.Answer(question, DialogResult.Yes);
            Ui.On<ChangeFirmwareForm>(f => dialog = f);
            Ui.Answer(message, DialogResult.OK);
            s.Connect(false);
            // Waiting for the dialog to be hidden, not just for the message, means its
            // DialogResult and progress are final when the caller reads them.
            Ui.WaitFor(() => Ui.SeenText(message) && dialog != null && !dialog.Visible, message);
            return dialog;
        }

        private static void writeFile(string first, string header, params string[] rows)
        {
            List<string> lines = new List<string> { first };
            // Without a header the rows are dropped too, leaving a one-line file.
            if (header != null)
            {
                lines.Add(encrypt(header));
                lines.AddRange(rows.Select(encrypt));
            }
            File.WriteAllLines(wfuPath, lines);
        }

        // the encrypted first line with the partial key inserted at index 16
        private static string firstLine(string text)
        {
            return encrypt(text).Insert(16, partialKey);
        }

        // a .cyacd row: ':' array ID, row, data length, data, checksum
        private static string row(byte arrayId, ushort rowNum, byte[] data)
        {
            // The 16-bit row number and data length are big-endian after the array ID: row 255
            // with 128 bytes gives 00 00 FF 00 80 before the data.
            byte[] bytes = new byte[] { arrayId, (byte)(rowNum >> 8), (byte)rowNum, (byte)(data.Length >> 8), (byte)data.Length }.Concat(data).ToArray();
            // The checksum is the two's complement of the byte sum, so all bytes plus it add to 0
            // mod 256: a sum of 0xAD (173) gives 0x53 (83), and 173 + 83 = 256.
            return ":" + BitConverter.ToString(bytes).Replace("-", "") + ((byte)-bytes.Sum(b => b)).ToString("X2");
        }

        // the inverse of ChangeFirmwareForm.Decrypt with the key the code holds
        private static string encrypt(string text)
        {
            // The passphrase is the private static fixed_key, read by reflection, followed by
            // partialKey.
            string passPhrase = (string)typeof(ChangeFirmwareForm).GetField("fixed_key", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null) + partialKey;
            byte[] salt = randomBytes(32);
            byte[] iv = randomBytes(32);
            using (Rfc2898DeriveBytes password = new Rfc2898DeriveBytes(passPhrase, salt, 1000))
            using (RijndaelManaged cipher = new RijndaelManaged { BlockSize = 256, Mode = CipherMode.CBC, Padding = PaddingMode.PKCS7 })
            using (ICryptoTransform encryptor = cipher.CreateEncryptor(password.GetBytes(32), iv))
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                // The output is Base64 of a 32-byte salt, a 32-byte IV that matches the 256-bit
                // block, and the ciphertext; both are fresh per call, so the same text encrypts
                // differently each time.
                return Convert.ToBase64String(salt.Concat(iv).Concat(encryptor.TransformFinalBlock(plain, 0, plain.Length)).ToArray());
            }
        }

        private static byte[] randomBytes(int count)
        {
            byte[] bytes = new byte[count];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            return bytes;
        }
    }
}
