/*
 * Sends an HTML mail through a fixed SMTP host and compiles C#-style source text into a DLL on
 * disk, as two independent static helpers. Both take their fixed settings (sender, host,
 * credentials, provider language, referenced assembly, result format) from ResourceText.ia
 * lookups, and neither keeps state between calls.
 */
using System;
using System.CodeDom.Compiler;

public sealed class MailAndCompileHelper
{

    public static bool SendMail(string subject, string body, string to, string from)
    {
        try
        {
            using System.Net.Mail.SmtpClient email = new System.Net.Mail.SmtpClient();
            using System.Net.Mail.MailMessage msg = new System.Net.Mail.MailMessage();
            // The From address and the SMTP user name come from the same lookup; the caller's from
            // value is used only as ReplyTo.
            msg.From = new System.Net.Mail.MailAddress(ResourceText.ia(1609695140));
            msg.To.Add(to);
            msg.ReplyTo = new System.Net.Mail.MailAddress(from);
            msg.Subject = subject;
            msg.Body = body;
            msg.IsBodyHtml = true;
            email.Host = ResourceText.ia(1609695171);
            msg.BodyEncoding = System.Text.Encoding.UTF8;
            email.Port = 25;
            email.UseDefaultCredentials = false;
            System.Net.NetworkCredential SMTPUserInfo = new System.Net.NetworkCredential(ResourceText.ia(1609695140), ResourceText.ia(1609695220));
            email.Credentials = SMTPUserInfo;
            email.EnableSsl = true;
            email.Send(msg);
            return true;
        }
        catch (Exception)
        {
            // Any failure, such as a malformed to or from address or a refused connection, is
            // reported only as false and the exception is discarded.
            return false;
        }
    }

    public static string CompileAssembly(string kaynak, string AssemblyDosyaAdi)
    {
        CodeDomProvider provider = CodeDomProvider.CreateProvider(ResourceText.ia(1609695207));
        CompilerParameters Parametre = new CompilerParameters();
        Parametre.GenerateExecutable = false;
        Parametre.OutputAssembly = AssemblyDosyaAdi;
        Parametre.GenerateInMemory = false;
        Parametre.TreatWarningsAsErrors = false;
        Parametre.ReferencedAssemblies.Add(ResourceText.ia(1609694994));
        CompilerResults results = provider.CompileAssemblyFromSource(Parametre, kaynak);
        string Hatalar = null;
        // Errors also holds warnings, so a build with only warnings takes this branch. Hatalar
        // starts null, and += joins each entry's text with no separator.
        if (results.Errors.Count > 0)
        {
            foreach (CompilerError error in results.Errors)
            {
                Hatalar += error.ToString();
            }
            return Hatalar;
        }
        else
        {
            // On success, the result is the looked-up format string filled with the compiled
            // file's path.
            return String.Format(ResourceText.ia(1609694983), results.PathToAssembly);
        }

    }

}
