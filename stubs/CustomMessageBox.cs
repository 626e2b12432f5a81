// Stand-in for the host system's CustomControls assembly: its message box, a real Windows Forms
// dialog with a title, a message, an icon and up to four buttons.
using System.Drawing;
using System.Windows.Forms;

namespace CustomControls
{
    public class CustomMessageBoxProperties
    {
        public string MessageBoxFormTitle { get; set; }
        public string MessageBoxTitle { get; set; }
        public string MessageBoxMessage { get; set; }
        public CustomMessageBox.Icon MessageBoxIcon { get; set; }
        public string MessageBoxButton1Text { get; set; }
        public bool MessageBoxButton2Visible { get; set; }
        public string MessageBoxButton2Text { get; set; }
        public bool MessageBoxButton3Visible { get; set; }
        public bool MessageBoxButton4Visible { get; set; }
    }

    public class CustomMessageBox
    {
        public enum Icon
        {
            Question
        }

        /// <summary>
        /// Which button closed the dialog; None when it was closed without one.
        /// </summary>
        public enum DialogResults
        {
            None,
            Button1,
            Button2,
            Button3,
            Button4
        }

        /// <summary>
        /// Shows the dialog and waits for a button or for the window to be closed.
        /// </summary>
        public DialogResults ShowDialog(CustomMessageBoxProperties properties)
        {
            var result = DialogResults.None;
            using (var form = new Form())
            {
                form.Text = properties.MessageBoxFormTitle;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ClientSize = new Size(440, 150);

                var icon = new PictureBox { Image = SystemIcons.Question.ToBitmap(), Location = new Point(12, 12), Size = new Size(32, 32) };
                var title = new Label { Text = properties.MessageBoxTitle, Location = new Point(56, 12), AutoSize = true };
                title.Font = new Font(title.Font, FontStyle.Bold);
                var message = new Label { Text = properties.MessageBoxMessage, Location = new Point(56, 40), Size = new Size(370, 50) };
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
                form.Controls.AddRange(new Control[] { icon, title, message, buttons });

                var texts = new[] { properties.MessageBoxButton1Text, properties.MessageBoxButton2Text, "Button 3", "Button 4" };
                var visible = new[] { true, properties.MessageBoxButton2Visible, properties.MessageBoxButton3Visible, properties.MessageBoxButton4Visible };
                for (var i = texts.Length - 1; i >= 0; i--)
                {
                    var clicked = DialogResults.Button1 + i;
                    var button = new Button { Text = texts[i], Visible = visible[i], AutoSize = true };
                    button.Click += (sender, e) =>
                    {
                        result = clicked;
                        form.Close();
                    };
                    buttons.Controls.Add(button);
                }

                form.ShowDialog();
            }
            return result;
        }
    }
}
