using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

// A host's part: shows a ProgressForm while one library call runs on a worker thread, then prints its result.
public static class Program
{
    /// <summary>
    /// Windows Forms needs a single-threaded apartment on the UI thread.
    /// </summary>
    [STAThread]
    public static int Main(string[] args)
    {
        bool known = args.Length > 0
            && (args[0] == "compile" && args.Length == 3
                || args[0] == "mail" && args.Length == 5
                || args[0] == "browse" && (args.Length == 1 || args.Length == 4));
        if (!known)
        {
            Console.Error.WriteLine("usage: Example.exe compile SOURCE.cs OUT.dll | mail SUBJECT BODY TO FROM | browse [SERVER DATABASE USER]");
            return 2;
        }
        object result = null;
        ProgressForm form = new ProgressForm();
        Thread worker = new Thread(delegate()
        {
            try
            {
                result = Program.Run(args);
            }
            catch (Exception ex)
            {
                // A failure becomes a one-line result, and the exit code stays 0.
                result = ex.Message;
            }
            // Close is queued onto the UI thread, and closing the form ends Application.Run.
            form.BeginInvoke(new MethodInvoker(form.Close));
        });
        // The worker starts only once the form is shown, so its handle exists by the time the
        // worker calls BeginInvoke.
        form.Shown += delegate { worker.Start(); };
        Application.Run(form);

        // A string array prints one line per element. Any other result prints through ToString,
        // and null prints as "null".
        string[] lines = result as string[];
        if (lines == null)
        {
            lines = new string[] { result == null ? "null" : result.ToString() };
        }
        foreach (string line in lines)
        {
            Console.WriteLine(line);
        }
        return 0;
    }

    private static object Run(string[] args)
    {
        if (args[0] == "compile")
        {
            return MailAndCompileHelper.CompileAssembly(File.ReadAllText(args[1]), args[2]);
        }
        if (args[0] == "mail")
        {
            return MailAndCompileHelper.SendMail(args[1], args[2], args[3], args[4]);
        }
        OdbcBrowser browser = new OdbcBrowser();
        // Browse without a server lists databases.
        if (args.Length == 1)
        {
            return browser.GetDatabases();
        }
        browser.SetServerName(args[1]);
        browser.SetDatabaseName(args[2]);
        browser.SetUserName(args[3]);
        return browser.GetConnectionDetails();
    }
}
