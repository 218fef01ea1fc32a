using System;
using System.Collections;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using App;

/// <summary>
/// Group C's test setup: the program's databases on SQLite files the test makes, message boxes
/// answered as they appear, and the private handlers of a form called as its controls call them.
/// </summary>
internal static class CHarness
{
    /// <summary>
    /// Opens the local, primary, secondary (users, clients) and the other stores of the program on
    /// one fresh SQLite file each, in a new folder that is returned.
    /// </summary>
    internal static string OpenDatabases()
    {
        string folder = Path.Combine(Path.GetTempPath(), "rallafen-c-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        foreach (string name in new[] { "Connection", "PrimaryFlags", "SecondaryFlags", "TertiaryFlags", "ExportFlags", "PrintFlags" })
        {
            SqliteDatabase db = new SqliteDatabase();
            db.Connection = Open(Path.Combine(folder, name + ".db"));
            db.IsOpen = true;
            typeof(Program).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, db);
        }
        SqliteDatabase2.connection = Program.SecondaryFlags.Connection;
        DatabaseHelper.Connection = Program.PrimaryFlags.Connection;
        LicenseManager.BasePath = folder;
        return folder;
    }

    internal static SQLiteConnection Open(string file)
    {
        SQLiteConnection connection = new SQLiteConnection("Data Source=" + file);
        connection.Open();
        return connection;
    }

    internal static void Execute(SQLiteConnection connection, string sql)
    {
        using (SQLiteCommand command = new SQLiteCommand(sql, connection))
        {
            command.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// Runs the action and closes every message box it shows, and every window of the type given;
    /// returns how many there were.
    /// </summary>
    internal static int AnswerMessages(Action action, Type window = null)
    {
        int count = 0;
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += delegate
        {
            foreach (Form form in new ArrayList(Application.OpenForms))
            {
                if (form.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm" || form.GetType() == window)
                {
                    count++;
                    form.Close();
                }
            }
        };
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            timer.Stop();
            timer.Dispose();
        }
        return count;
    }

    /// <summary>
    /// Calls a form's private event handler, as the control wired to it does.
    /// </summary>
    internal static void Raise(object form, string handler)
    {
        try
        {
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
        }
        catch (TargetInvocationException e)
        {
            throw e.InnerException;
        }
    }

    internal static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }
}
