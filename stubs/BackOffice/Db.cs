// Stand-in servers (see Program.cs): their access to the shared MariaDB database.
using MySqlConnector;

namespace BackOffice;

static class Db
{
    public static string ConnectionString = "";

    static T With<T>(string sql, object?[] values, Func<MySqlCommand, T> run)
    {
        using var conn = new MySqlConnection(ConnectionString);
        conn.Open();
        using var cmd = new MySqlCommand(sql, conn);
        for (int i = 0; i < values.Length; i++)
        {
            cmd.Parameters.AddWithValue("@p" + i, values[i]);
        }
        return run(cmd);
    }

    public static int Exec(string sql, params object?[] values) => With(sql, values, c => c.ExecuteNonQuery());

    public static object? Scalar(string sql, params object?[] values) => With(sql, values, c => c.ExecuteScalar() is var v && v is DBNull ? null : v);

    public static List<Dictionary<string, object?>> Rows(string sql, params object?[] values) => With(sql, values, c =>
    {
        var rows = new List<Dictionary<string, object?>>();
        using var reader = c.ExecuteReader();
        while (reader.Read())
        {
            var row = new Dictionary<string, object?>();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
            }
            rows.Add(row);
        }
        return rows;
    });
}
