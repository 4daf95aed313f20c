using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace WirelessDepthTracker
{
    /// <summary>
    /// ManualRecord class, a tick of tracker as well as time.
    /// </summary>
    public class ManualRecord
    {
        /// <summary>
        /// Get depth, note: always in meters.
        /// </summary>
        public double Depth { get; private set; }

        /// <summary>
        /// Get time.
        /// </summary>
        public DateTime Time { get; private set; }

        /// <summary>
        /// Constructor, specifying depth and time.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="dt"></param>
        public ManualRecord(double d, DateTime dt)
        {
            // Depth is stored in metres; conversion happens only when the list is displayed.
            Depth = d;
            Time = dt;
        }
    }

    public partial class ManualDepthListForm : Form
    {
        /// <summary>
        /// Reference to MainForm, used for output messages
        /// </summary>
        private MainForm ownerForm;

        /// <summary>
        /// List of manual record
        /// </summary>
        private List<ManualRecord> listOfManualRecord;

        /// <summary>
        /// Current distance unit
        /// </summary>
        private MainForm.DistanceUnit unit;

        /// <summary>
        /// Constructor, specifying owner and current distance unit.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="u"></param>
        public ManualDepthListForm(MainForm owner, MainForm.DistanceUnit u)
        {
            InitializeComponent();
            ownerForm = owner;
            unit = u;
            listOfManualRecord = new List<ManualRecord>();
            // The buttons start disabled and are enabled only while the list holds at least one
            // record.
            setDepthColumnTextUnit(u);
            buttonSaveCsv.Enabled = false;
            buttonClearAll.Enabled = false;
        }

        /// <summary>
        /// Clear all record.
        /// </summary>
        public void clearList()
        {
            listOfManualRecord.Clear();
            lvManualDepth.Items.Clear();
            buttonSaveCsv.Enabled = false;
            buttonClearAll.Enabled = false;
        }

        /// <summary>
        /// Add a record.
        /// </summary>
        /// <param name="mr"></param>
        public void addRecord(ManualRecord mr)
        {
            listOfManualRecord.Add(mr);
            // listOfManualRecord and the ListView items stay in the same order, so an item's Index
            // is also its position in the list.
            addItemToListView(mr);
            buttonSaveCsv.Enabled = true;
            buttonClearAll.Enabled = true;
        }

        /// <summary>
        /// Change the distance unit.
        /// </summary>
        /// <param name="u"></param>
        public void setUnit(MainForm.DistanceUnit u)
        {
            if (unit != u)
            {
                /* only process when the unit changed */
                unit = u;
                setDepthColumnTextUnit(u);
                /* Refresh manual record if available */
                if (listOfManualRecord.Count > 0)
                {
                    // Items are rebuilt from the metre values in the records, so changing the unit
                    // never loses precision.
                    lvManualDepth.Items.Clear();
                    foreach (ManualRecord mr in listOfManualRecord)
                        addItemToListView(mr);
                }
            }
        }

        /// <summary>
        /// Add Item to the ListView.
        /// </summary>
        /// <param name="mr"></param>
        private void addItemToListView(ManualRecord mr)
        {
            // The time column uses the current culture's default format, and the CSV writes this
            // same text.
            ListViewItem lvItem = new ListViewItem(mr.Time.ToString());
            double distance;
            if (unit == MainForm.DistanceUnit.METER)
                distance = mr.Depth;
            else
                distance = mr.Depth / MainForm.FT_TO_M;
            // Five decimals matches the 1e-5 m resolution used in the packets.
            lvItem.SubItems.Add(String.Format("{0:F5}", distance));

            lvManualDepth.Items.Add(lvItem);

            // Scrolls so the newest record is visible.
            lvManualDepth.EnsureVisible(lvManualDepth.Items.Count - 1);
        }

        /// <summary>
        /// Change the word Depth in the first ColumeHeader.
        /// </summary>
        /// <param name="u"></param>
        private void setDepthColumnTextUnit(MainForm.DistanceUnit u)
        {
            if (u == MainForm.DistanceUnit.METER)
                chDepth.Text = "Depth (m)";
            else
                chDepth.Text = "Depth (ft)";
        }

        /// <summary>
        /// Event handler for "Clear All" button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonClearAll_Click(object sender, EventArgs e)
        {
            clearList();
        }

        private void lvManualDepth_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keys.Delete == e.KeyCode)
            {
                if (((ListView)sender).SelectedItems != null)
                {
                    // Each removal updates both collections at once, so later lvi.Index values
                    // still point at the matching record.
                    foreach (ListViewItem lvi in ((ListView)sender).SelectedItems)
                    {
                        listOfManualRecord.RemoveAt(lvi.Index);
                        lvi.Remove();
                    }
                    
                    // Once the last record is gone, the buttons go back to their empty-list state.
                    if (listOfManualRecord.Count == 0)
                    {
                        buttonClearAll.Enabled = false;
                        buttonSaveCsv.Enabled = false;
                    }
                    
                }
            }
        }

        /// <summary>
        /// Event handler for saving csv file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSaveCsv_Click(object sender, EventArgs e)
        {
            FileStream fs = null;
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = "Csv File (*.csv)|*.csv|All files (*.*)|*.*";
            saveDialog.Title = "Save Manual Record";
            bool fileSaved = false;
            if ((saveDialog.ShowDialog(this.ownerForm) == DialogResult.OK)
                && (saveDialog.FileName != ""))
            {
                bool fileError = false;
                /* Check if file exists */
                if (File.Exists(saveDialog.FileName))
                {
                    // Opening with FileShare.None is a probe for a lock held by another program;
                    // the stream is closed at once and the file is rewritten below.
                    try
                    {
                        fs = System.IO.File.Open(saveDialog.FileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                    }
                    catch (IOException)
                    {
                        /* File in use */
                        MessageBox.Show(this, "Unable to save, File is in use by other application!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        fileError = true;
                    }
                    catch (UnauthorizedAccessException)
                    {
                        /* No permission */
                        MessageBox.Show(this, "Don't have permission to access file!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        fileError = true;
                    }
                    finally
                    {
                        if (fs != null)
                            fs.Close();
                    }
                }
                if (fileError == false)
                {
                    try
                    {
                        // File.CreateText overwrites an existing file; the confirmation comes from
                        // the save dialog.
                        using (StreamWriter sw = File.CreateText(saveDialog.FileName))
                        {
                            // The header uses the current unit, and the rows are copied from the
                            // ListView text, so they are in that unit too.
                            if (unit == MainForm.DistanceUnit.METER)
                                sw.WriteLine("Time,Depth(m)");
                            else
                                sw.WriteLine("Time,Depth(ft)");
                            // The time text comes from DateTime.ToString in the current culture.
                            // The depth text, {0:F5} in the current culture, is written with a
                            // point as decimal separator so a decimal comma adds no column.
                            foreach (ListViewItem lvi in lvManualDepth.Items)
                                sw.WriteLine(lvi.SubItems[0].Text + "," + double.Parse(lvi.SubItems[1].Text).ToString("F5", CultureInfo.InvariantCulture));
                        }
                        fileSaved = true;
                    }
                    catch (IOException)
                    {
                        MessageBox.Show(this, "Error while writing file!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        MessageBox.Show(this, "Access to file denied!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (System.Security.SecurityException)
                    {
                        MessageBox.Show(this, "Does not have permission to write to file!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    // This message is reached only when the pre-check passed; a failed pre-check
                    // shows just its own message box.
                    if (fileSaved == true)
                        ownerForm.updateMessageOutput("Manual record saved to: " + saveDialog.FileName + "\n", Color.Green);
                    else
                        ownerForm.updateMessageOutput("Error while saving manual record file, records not saved!\n", Color.Red);
                }
            }
        }
    }
}
