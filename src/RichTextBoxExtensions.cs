using System.Windows.Forms;
using System.Drawing;

namespace WirelessDepthTracker
{
    /// <summary>
    /// Class used for extending RichTextBox, to add ablility to add colorful text.
    /// </summary>
    public static class RichTextBoxExtensions
    {
        /// <summary>
        /// Extension method for appending text with color to a RichTextBox.
        /// </summary>
        /// <param name="box"></param>
        /// <param name="text"></param>
        /// <param name="color"></param>
        public static void AppendText(this RichTextBox box, string text, Color color)
        {
            // The selection is moved to the end first so that the colour applies only to the text
            // appended next.
            box.SelectionStart = box.TextLength;
            box.SelectionLength = 0;

            box.SelectionColor = color;
            box.AppendText(text);
            // Restoring the default colour keeps later plain AppendText calls from inheriting this
            // colour.
            box.SelectionColor = box.ForeColor;
        }

    }
}
