/*
 * Converts the Outlook .msg file named by the first argument into an RTF file at the path in the
 * second argument. It writes the message's RTF body to a temporary body.rtf in the working
 * directory so a RichTextBox can load it. It then prepends a From/To/Subject/Date header in
 * regular black 11-point Times New Roman and saves the result. With fewer than two arguments it
 * only prints usage.
 */
using System;
using OutlookStorage;

namespace MSG2RTF
{
    class Program
    {
        static void Main(string[] args)
        {
            // Arguments after the second are ignored.
            if (args.Length >= 2)
            {
                // Open the .msg
                System.IO.Stream msgReadStream = System.IO.File.Open(args[0], System.IO.FileMode.Open, System.IO.FileAccess.Read);
                Message _msg = new Message(msgReadStream);

                // Close .msg file
                msgReadStream.Close();

                // Create RTF file
                System.IO.StreamWriter bodyWriter = new System.IO.StreamWriter("body.rtf");
                // RichTextBox.LoadFile takes a path, so the RTF body is written to disk first and
                // read back below.
                bodyWriter.WriteLine(_msg.BodyRTF);
                bodyWriter.Close();

                // Add Header to file
                System.Windows.Forms.RichTextBox richTextBox = new System.Windows.Forms.RichTextBox();
                richTextBox.Multiline = true;
                richTextBox.LoadFile("body.rtf");

                string _toAddr = _msg.To;
                string _fromAddr = _msg.From;
                string _subject = _msg.Subject;
                string _sentDate = _msg.DateSent;

                if (_toAddr.Length > 0 && _toAddr.Substring(_toAddr.Length - 1, 1) == "\0")
                    _toAddr = _toAddr.Substring(0, _toAddr.Length - 2);
                if (_fromAddr.Length > 0 && _fromAddr.Substring(_fromAddr.Length - 1, 1) == "\0")
                    _fromAddr = _fromAddr.Substring(0, _fromAddr.Length - 2);
                if (_subject.Length > 0 && _subject.Substring(_subject.Length - 1, 1) == "\0")
                    _subject = _subject.Substring(0, _subject.Length - 2);
                if (_sentDate.Length > 0 && _sentDate.Substring(_sentDate.Length - 1, 1) == "\0")
                    _sentDate = _sentDate.Substring(0, _sentDate.Length - 2);

                // Header lines are joined with bare "\n", and each field is used after the
                // trailing-null check above.
                string _header = "From: " + _fromAddr + "\nTo: " + _toAddr + "\nSubject: " + _subject + "\nDate: " + _sentDate;
                System.Drawing.Font _headerFont = new System.Drawing.Font("Times New Roman", 11, System.Drawing.FontStyle.Regular);
                System.Drawing.Font _bodyFont = new System.Drawing.Font("Times New Roman", 11, System.Drawing.FontStyle.Bold);
                // Replaces the current selection with the header and a blank line, so the header
                // sits ahead of the loaded body.
                richTextBox.SelectedText = _header + "\n\n";

                richTextBox.SelectionStart = 0;
                // The selection covers only the header text, not the two appended newlines, so
                // only the header gets the font and colour.
                richTextBox.SelectionLength = _header.Length;
                richTextBox.SelectionFont = _headerFont;
                richTextBox.SelectionColor = System.Drawing.Color.Black;

                // The saved file holds the header and the loaded body.
                richTextBox.SaveFile(args[1], System.Windows.Forms.RichTextBoxStreamType.RichText);

                // Remove temporary file
                if (System.IO.File.Exists("body.rtf"))
                    System.IO.File.Delete("body.rtf");

                _msg.Dispose();
            }
            else
            {
                Console.WriteLine("Usage: MSG2RTF.exe <msg_file> <output_file>");
            }
        }
    }
}
