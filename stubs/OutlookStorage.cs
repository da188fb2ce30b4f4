// Stands in for the OutlookStorage .msg reading library: hands each call on to MsgReader.
using System;
using System.IO;
using MsgReader.Outlook;

namespace OutlookStorage
{
    public class Message : IDisposable
    {
        private readonly Storage.Message _message;

        public Message(Stream stream)
        {
            // MsgReader reads lazily, and callers close the stream right after this
            MemoryStream copy = new MemoryStream();
            stream.CopyTo(copy);
            _message = new Storage.Message(copy);
        }

        public string BodyRTF { get { return _message.BodyRtf; } }
        public string To { get { return _message.GetEmailRecipients(RecipientType.To, false, false); } }
        public string From { get { return _message.GetEmailSender(false, false); } }
        public string Subject { get { return _message.Subject; } }
        public string DateSent { get { return _message.SentOn.ToString(); } }

        public void Dispose()
        {
            _message.Dispose();
        }
    }
}
