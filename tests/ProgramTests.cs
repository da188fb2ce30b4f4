/*
 * Runs the converter's entry point in-process on .msg files built with MsgKit in temp files, then
 * checks the resulting RTF for header lines and body text, or the console for the usage message
 * when only one argument is given.
 */
using System;
using System.IO;
using MsgKit;
using Xunit;

public class ProgramTests
{
    static void Run(params string[] args)
    {
        // The entry point is taken from the assembly defining OutlookStorage.Message, and the
        // argument array is wrapped once because Main receives it as a single string[] parameter.
        typeof(OutlookStorage.Message).Assembly.EntryPoint.Invoke(null, new object[] { args });
    }

    [Fact]
    public void ConvertsMsgToRtfWithHeader()
    {
        string msg = Path.GetTempFileName(), rtf = Path.GetTempFileName();
        using (Email email = new Email(new Sender("alice@example.com", "Alice"), "Quarterly report"))
        {
            email.Recipients.AddTo("bob@example.com", "Bob");
            email.Recipients.AddTo("carol@example.com", "Carol");
            email.SentOn = new DateTime(2024, 5, 6, 7, 8, 9);
            email.BodyRtf = @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0 Figures are attached.\par}";
            email.Save(msg);
        }

        Run(msg, rtf);

        string output = File.ReadAllText(rtf);
        Assert.Contains("From: Alice", output);
        Assert.Contains("To: Bob", output);
        Assert.Contains("carol@example.com", output);
        Assert.Contains("Subject: Quarterly report", output);
        // Uses DateTime's current-culture ToString, matching how DateSent formats SentOn.
        Assert.Contains("Date: " + new DateTime(2024, 5, 6, 7, 8, 9), output);
        Assert.Contains("Figures are attached.", output);
        // The conversion must not leave a body.rtf in the working directory.
        Assert.False(File.Exists("body.rtf"));
    }

    [Fact]
    public void PrintsUsageWithOneArgument()
    {
        StringWriter console = new StringWriter();
        Console.SetOut(console);
        Run("mail.msg");
        Assert.Equal("Usage: MSG2RTF.exe <msg_file> <output_file>", console.ToString().Trim());
    }

    [Fact]
    public void ConvertsMsgWithEmptyFieldsKeepingBodyFormatting()
    {
        string msg = Path.GetTempFileName(), rtf = Path.GetTempFileName();
        // Empty subject, with no recipients or sent date set.
        using (Email email = new Email(new Sender("alice@example.com", "Alice"), ""))
        {
            email.BodyRtf = @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0 Figures are {\b attached}.\par}";
            email.Save(msg);
        }

        Run(msg, rtf);

        // The bold group must survive, so the body has to stay RTF rather than become plain text.
        Assert.Contains("\\b attached", File.ReadAllText(rtf));
    }
}
