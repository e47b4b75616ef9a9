using System;
using Xunit;

// These jobs stop where they need a string of the hidden table, which the stand-in does not decode.
public class HiddenStringJobsTests
{
    [Fact]
    public void SendMailAnswersFalseWhenTheMailCannotGo()
    {
        Assert.False(MailAndCompileHelper.SendMail("subject", "<p>body</p>", "to@example.org", "from@example.org"));
    }

    [Fact]
    public void CompileAssemblyFailsWithoutTheProviderName()
    {
        Assert.ThrowsAny<Exception>(() => MailAndCompileHelper.CompileAssembly("public class A { }", "A.dll"));
    }

    [Fact]
    public void GetDatabasesAnswersNullWhenTheDriverManagerRefuses()
    {
        Assert.Null(new OdbcBrowser().GetDatabases());
    }
}
