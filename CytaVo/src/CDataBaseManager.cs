/*
 * Creates, opens and writes a password-protected Jet database file, DataKey.mdb, under
 * AppData\DataBase\Key in the current directory, holding the table ICONLog (ID, LABEL, DATA,
 * SAMPLES, COMMENT). CreateDataBase builds the file and table on a local connection that it closes
 * again. ConnectDataBase opens the shared connection field, which WriteRegisters, InsertRow and
 * TestSQLStatements use and so require to be open first. Exist checks the path in path_database,
 * not the path the connection strings build.
 */
using System;
using System.IO;
using System.Windows.Forms;

using System.Collections;
using System.Data.SqlClient;
using System.Data.OleDb;
using ADOX;


public class CDataBaseManager
{
    /// <summary>
    /// Sent as the Jet database password in every connection string, so creating and connecting
    /// must use the same value.
    /// </summary>
    private const string CDatabaseManager_PASS = "DATABASE_PASSWORD_PLACEHOLDER";

    public string path_data_key;
    public string path_data_data;
    public string path_database;

    public OleDbConnection connection;

    public CDataBaseManager()
    {

    }

    /// <summary>
    /// File.Exists gives false for a null or empty path.
    /// </summary>
    public bool Exist()
    {
        return File.Exists(path_database);
    }

    public void DefineSQL()
    {
        OleDbCommand command;
        OleDbCommand comando;
        command = null;
        comando = null;
        string strValidador = null;
        string sqlConsulta = "SELECT * FROM " + "TABLE_NAME";

        comando = new OleDbCommand(sqlConsulta, connection);
        string sqlInsert = "CREATE TABLE Random ([ID] int,[NAME] char(255))";
        command = new OleDbCommand(sqlInsert, connection);
    }

    public void CreateDataBase()
    {
        OleDbConnection connection;
        OleDbCommand command;
        string connection_string;
        ADOX.Catalog cat;
        cat = null;
        connection = null;
        command = null;

        // Resolved against Environment.CurrentDirectory at call time, so changing the working
        // directory moves the database.
        connection_string = "Provider=Microsoft.Jet.OLEDB.4.0;" + "Jet OLEDB:Database Password=" + CDatabaseManager_PASS + ";" + "Data Source=" + System.Environment.CurrentDirectory + @"\AppData\DataBase\Key" + @"\" + "DataKey.mdb";
        cat = new ADOX.Catalog();
        cat.Create(connection_string);

        connection = new OleDbConnection();
        connection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" + "Jet OLEDB:Database Password=" + CDatabaseManager_PASS + ";" + "Data Source=" + System.Environment.CurrentDirectory + @"\AppData\DataBase\Key" + @"\" + "DataKey.mdb";
        connection.Open();

        string sqlInsert = "CREATE TABLE " + "ICONLog" + " ([ID] integer,[LABEL] nchar(80),[DATA] datetime,[SAMPLES] integer,[COMMENT] nchar(255))";
        command = new OleDbCommand(sqlInsert, connection);
        command.ExecuteNonQuery();
        // Only this local connection is closed; the connection field is left untouched.
        connection.Close();
    }

    public void ConnectDataBase()
    {
        connection = new OleDbConnection();
        connection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" + "Jet OLEDB:Database Password=" + CDatabaseManager_PASS + ";" + "Data Source=" + System.Environment.CurrentDirectory + @"\AppData\DataBase\Key" + @"\" + "DataKey.mdb";
        connection.Open();
    }

    public void WriteRegisters()
    {        
        int var ;       
        string comment = "Bo k pasa";
        DateTime date = DateTime.Now;

        OleDbCommand command;
        OleDbCommand command2 = null;

        command = null;

        var = 66;


        // Jet's OLE DB provider binds the ? placeholders by position and ignores the parameter
        // names, so the order of the Add calls must match the column list.
        string sqlInsert = "INSERT INTO " + "ICONLog" + " (ID, DATA, SAMPLES, COMMENT) VALUES (?, ?, ?, ?)";
        command2 = new OleDbCommand(sqlInsert, connection);
        AddRegisterParameters(command2, var, date, comment);
        command2.ExecuteNonQuery();
        command = new OleDbCommand (sqlInsert, connection);
        AddRegisterParameters(command, var, date, comment);
        command.ExecuteNonQuery();

    }

    /// <summary>
    /// Adds parameters in the order ID, DATA, SAMPLES, COMMENT; value fills both ID and SAMPLES,
    /// and LABEL, not listed, stays NULL in the row.
    /// </summary>
    private static void AddRegisterParameters(OleDbCommand command, int value, DateTime date, string comment)
    {
        command.Parameters.AddWithValue("@ID", value);
        // Typed as Date explicitly, since AddWithValue with a DateTime would infer DBTimeStamp.
        command.Parameters.Add("@DATA", OleDbType.Date).Value = date;
        command.Parameters.AddWithValue("@SAMPLES", value);
        command.Parameters.AddWithValue("@COMMENT", comment);
    }

    /// <summary>
    /// date is a ValueType so a caller can pass null for a missing date.
    /// </summary>
    public void InsertRow(int Id, string Label, ValueType date, int num_samples, string comment)
    {
        OleDbCommand command = null;
        string sqlInsert = "INSERT INTO " + "ICONLog" + " (ID, LABEL, DATA, SAMPLES, COMMENT) VALUES (?, ?, ?, ?, ?)";
        command = new OleDbCommand(sqlInsert, connection);
        command.Parameters.AddWithValue("@ID", Id);
        // Null strings are stored as empty text rather than NULL.
        command.Parameters.AddWithValue("@LABEL", Label ?? "");
        // A null date is sent as DBNull, giving a NULL DATA column.
        command.Parameters.Add("@DATA", OleDbType.Date).Value = (object)date ?? DBNull.Value;
        command.Parameters.AddWithValue("@SAMPLES", num_samples);
        command.Parameters.AddWithValue("@COMMENT", comment ?? "");
        command.ExecuteNonQuery();
    }

    public void TestSQLStatements()
    {
        int i;
        OleDbDataReader myReader;
        System.Collections.IEnumerator W;
    
        OleDbCommand comando;
        string sqlValidador;

        ValueType date = DateTime.Now;
        sqlValidador = null;
        comando = null;
        myReader = null;
        W = null;

        int fieldCount;
        short var = 66; 
        sqlValidador = "ffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffff";
        comando = new OleDbCommand("SELECT * FROM " + "ICONLog", connection);
        myReader = comando.ExecuteReader();


        fieldCount = myReader.FieldCount;

        W = myReader.GetEnumerator();

        i = 0;

        // Each MoveNext advances the reader one row, so i ends equal to the number of rows in
        // ICONLog.
        while (W.MoveNext())
        {
            i= i + 1;
        }
        // The shared connection holds only one open reader at a time, so the reader must be closed
        // before any other command runs on it.
        myReader.Close();

        i = 0;
    }
}
