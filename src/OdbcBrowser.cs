/*
 * Asks an ODBC driver, through SQLBrowseConnect, for the values it offers for the next connection
 * attribute. Callers set the server, database and user through the setters and then call
 * GetConnectionDetails, which builds its connection string from those fields. GetDatabases browses
 * with a fixed string instead. Both go through BrowseConnect, which allocates environment and
 * connection handles, runs the browse, frees the handles and passes the driver's output to
 * ParseBrowseResult to be split into an array.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

#pragma warning disable 1591
public sealed class OdbcBrowser
{
    #region "Calling ODBC32 API"

        [DllImport("odbc32.dll", EntryPoint = "SQLAllocHandle")]
        static extern short SQLAllocHandle(
            short fHandleType,
            IntPtr hInput,
            out IntPtr hOutput);

        #pragma warning restore 1591

        [DllImport("odbc32.dll", EntryPoint = "SQLSetEnvAttr")]
        static extern short SQLSetEnvAttr(
            IntPtr henv,
            int fAttribute,
            IntPtr rgbValue,
            int cbValueLength);

        [DllImport("odbc32.dll", EntryPoint = "SQLFreeHandle")]
        static extern short SQLFreeHandle(
            short fHandleType,
            IntPtr hHandle);

        [DllImport("odbc32.dll", EntryPoint = "SQLBrowseConnect", CharSet = CharSet.Ansi)]
        static extern short SQLBrowseConnect(
            IntPtr hdbc,
            StringBuilder szConnStrIn,
            short cbConnStrIn,
            StringBuilder szConnStrOut,
            short cbConnStrOutMax,
            out short pcbConnStrOut);

        #endregion

    #region "Private Variables"

    private string serverName;
    private string databaseName;
    private string userName;

    #endregion

    #region "Public Methods"

    public void SetServerName(string value)
    {
        this.serverName = value;
    }

    public void SetDatabaseName(string value)
    {
        this.databaseName = value;
    }

    public void SetUserName(string value)
    {
        this.userName = value;
    }

    /// <summary>
    /// The fixed browse string ignores the three fields set through the setters.
    /// </summary>
    public string[] GetDatabases()
    {
        string[] servers = BrowseConnect(ResourceText.ia(1609695060));
        return servers;
    }

    public string[] GetConnectionDetails()
    {
        // Any field that was never set is null and concatenates as empty text.
        string[] databases = BrowseConnect(ResourceText.ia(1609695100)
            + this.serverName + ResourceText.ia(1609691292)
            + this.databaseName + ResourceText.ia(1609691272)
            + this.userName);
        return databases;
    }

    #endregion

    #region "Helper Functions"

    private string[] BrowseConnect(string connString)
    {
        IntPtr hEnv = IntPtr.Zero;
        IntPtr hConn = IntPtr.Zero;

        StringBuilder inString = new StringBuilder(connString);
        short inStringLen = (short)inString.Length;
        StringBuilder outString = new StringBuilder(1024);
        short outStringLen = 0;

        try
        {
            // In ODBC, 0 is SQL_SUCCESS and 99 is SQL_NEED_DATA. Handle types 1 and 2 are
            // environment and connection, and attribute 200 with value 3 selects ODBC 3.x
            // behaviour. The && chain stops at the first failing step, so handles after it stay
            // zero.
            if (0 == SQLAllocHandle(1, IntPtr.Zero, out hEnv)
                && 0 == SQLSetEnvAttr(hEnv, 200, (System.IntPtr)3, 0)
                && 0 == SQLAllocHandle(2, hEnv, out hConn)
                && 99 == SQLBrowseConnect(hConn, inString, inStringLen, outString, 1024, out outStringLen)
                && 99 != SQLBrowseConnect(hConn, inString, inStringLen, outString, 1024, out outStringLen))
            {
                // This is thrown only when the first browse asks for more data and the second,
                // with the same input, does not. Every other outcome falls through with whatever
                // the driver wrote to outString.
                throw new ApplicationException(ResourceText.ia(1609691268));
            }
        }
        catch (Exception)
        {
            // Every exception from the try, including the one thrown above, is replaced here, so
            // callers only see this message.
            throw new ApplicationException(ResourceText.ia(1609691308));
        }
        finally
        {
            // The connection handle is freed before its parent environment. ReleaseHandle skips
            // any handle still at zero.
            this.ReleaseHandle(2, hConn);
            this.ReleaseHandle(1, hEnv);
        }

        if (outString.ToString() != string.Empty)
        {
            // An empty output buffer gives null rather than an empty array.
            return ParseBrowseResult(outString.ToString());
        }
        else
        {
            return null;
        }
    }

    private string[] ParseBrowseResult(string stringListString)
    {
        // count is one past the first opening delimiter, and length runs up to the first closing
        // delimiter. A missing opening delimiter makes IndexOf return -1, so count is 0 and the
        // check below fails.
        int count = stringListString.IndexOf(ResourceText.ia(1609689511)) + 1;
        int length = stringListString.IndexOf(ResourceText.ia(1609687068)) - count;

        if (count > 0 && length > 0)
        {
            stringListString = stringListString.Substring(count, length);
        }
        else
        {
            stringListString = string.Empty;
        }

        string[] stringList = null;
        // Splits on each character of the separator string. An empty input yields a one-element
        // array holding an empty string.
        stringList = stringListString.Split(ResourceText.ia(1609691340).ToCharArray());
        return stringList;
    }

    private void ReleaseHandle(short handleType, IntPtr hHandle)
    {
        if (hHandle != IntPtr.Zero)
        {
            SQLFreeHandle(handleType, hHandle);
        }
    }

    #endregion

}
