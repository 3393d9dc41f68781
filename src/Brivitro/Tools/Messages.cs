using System;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.Tools
{
    public class Messages
    {
        /// <summary>
        /// Check if result is not zero and show error message box
        /// </summary>
        /// <param name="message">Message of error</param>
        /// <param name="result">Result of checked condition in query</param>
        public static void CheckAndShowErrorMessage(string message, int? result)
        {
            // A null result also differs from zero, so null shows the message too.
            if (result != 0)
            {
                CustomMessageBox.CustomMessageBoxForm.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Show error message with message from exception
        /// </summary>
        /// <param name="message">Message of error</param>
        /// <param name="ex">Exception</param>
        public static void ShowErrorMessage(string message, Exception ex)
        {
             // Joined with no separator, so the message should end with its own space or
             // punctuation.
             CustomMessageBox.CustomMessageBoxForm.Show(message + ex.Message, "Error",
                         MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

    }
}
