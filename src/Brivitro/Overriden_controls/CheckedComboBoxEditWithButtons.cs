/*
 * Adds an "Add module" button to the checked combo box's drop-down. On each popup it creates the
 * button if absent or disposed, adds it once to the popup window and moves it onto the first
 * control's spot; clicking closes the popup and raises AddModuleEvent.
 */
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using System;
namespace Brivitro.Overriden_controls
{
    public class CheckedComboBoxEditWithButtons : CheckedComboBoxEdit
    {
        public CheckedComboBoxEditWithButtons()
        {
            this.Popup += CheckedComboBoxEditWithButtons_Popup;
        }

        private DevExpress.XtraEditors.SimpleButton addModuleButton;

        private void CheckedComboBoxEditWithButtons_Popup(object sender, EventArgs e)
        {
            // A disposed button can't be reused, so a fresh one is built and wired; otherwise one
            // instance and one Click subscription persist.
            if (addModuleButton == null || addModuleButton.IsDisposed)
            {
                addModuleButton = new SimpleButton();
                addModuleButton.Text = "Add module";
                addModuleButton.Width = 70;
                addModuleButton.Click += addModuleButton_Click;

            }
            var popupForm = (sender as IPopupControl).PopupWindow;
            var popupFormControlCollection = popupForm.Controls;
            // Prevents duplicate insertion when the same popup window opens again.
            if (!popupFormControlCollection.Contains(addModuleButton))
                popupFormControlCollection.Add(addModuleButton);
            // Index 0 is the popup's footer, below the checked list; the button takes its place.
            var footerControl = popupFormControlCollection[0];
            // Shifts the button 20 pixels left: a footer at (100, 200) puts it at (80, 200).
            int x = footerControl.Location.X - 20;
            int y = footerControl.Location.Y;

            // Hides the footer, so the button shows under the list instead.
            footerControl.Visible = false;
            addModuleButton.Location = new System.Drawing.Point(x, y);                                 
        }

        private void addModuleButton_Click(object sender, EventArgs e)
        {
            ClosePopup();
            if (AddModuleEvent != null)
            {
                // Sender and args are null, so handlers mustn't use them.
                AddModuleEvent(null, null);
            }
        }

        public event EventHandler AddModuleEvent;

        /// <summary>
        /// Unsubscribe events to avoid memory leak
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (addModuleButton != null)
                    addModuleButton.Click -= addModuleButton_Click;
            }
            // Runs even when disposing is false, unlike the button unsubscription.
            this.Popup -= CheckedComboBoxEditWithButtons_Popup;
            base.Dispose(disposing);
        }
    }
}
