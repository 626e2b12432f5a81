// Stand-in for the commercial rich-text control DevExpress.XtraRichEdit.RichEditControl, which
// NuGet does not serve. It hands the plain-text-to-RTF work on to Windows Forms' RichTextBox.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraRichEdit
{
    public class RichEditControl : IDisposable
    {
        private readonly RichTextBox _box = new RichTextBox();

        public string Text
        {
            get { return _box.Text; }
            set { _box.Text = value; }
        }

        public string RtfText
        {
            get { return _box.Rtf; }
        }

        public void Dispose()
        {
            _box.Dispose();
        }
    }
}
