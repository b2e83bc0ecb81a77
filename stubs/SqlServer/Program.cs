// Stand-in for Microsoft SQL Server, which can't be had here: a small server on
// 127.0.0.1:1433 that speaks TDS 7.4, the protocol of System.Data.SqlClient, and
// hands each statement to an in-memory SQLite database attached as solrorel.
// It translates only the T-SQL that OnlineTV uses: TOP n becomes LIMIT n, and text
// columns compare without regard to case, as SQL Server's default collation does.
// Usage: SqlServer <script.sql>...   (the schema first, then the data)
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

var db = new SqliteConnection("Data Source=:memory:");
db.Open();
Run("ATTACH DATABASE ':memory:' AS solrorel", []);
foreach (var script in args)
    Run(File.ReadAllText(script), []);

var listener = new TcpListener(IPAddress.Loopback, 1433);
listener.Start();
Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:1433");
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() => Serve(client)) { IsBackground = true }.Start();
}

void Serve(TcpClient client)
{
    using var stream = client.GetStream();
    try
    {
        while (true)
        {
            var (type, message) = Receive(stream);
            byte[] answer;
            try
            {
                // Every login message gets the same success answer and its contents are never
                // read, so no user name or password is checked, unlike SQL Server, which
                // authenticates each login.
                answer = type switch
                {
                    0x12 => [0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 15, 0, 7, 0xD0, 0, 0, 2],
                    0x10 => LoginAnswer(),
                    0x01 => Run(Encoding.Unicode.GetString(message[BitConverter.ToInt32(message)..]), []),
                    0x03 => Rpc(message),
                    _ => throw new NotSupportedException("Unsupported TDS message " + type),
                };
            }
            catch (Exception e)
            {
                answer = ErrorAnswer(e.Message);
            }
            Send(stream, answer);
        }
    }
    catch (EndOfStreamException) { }
    catch (IOException) { }
}

static (int, byte[]) Receive(Stream stream)
{
    var message = new MemoryStream();
    var header = new byte[8];
    do
    {
        stream.ReadExactly(header);
        var body = new byte[(header[2] << 8 | header[3]) - 8];
        stream.ReadExactly(body);
        message.Write(body);
    } while ((header[1] & 1) == 0);
    return (header[0], message.ToArray());
}

static void Send(Stream stream, byte[] answer)
{
    const int room = 4096 - 8;
    for (int at = 0; at == 0 || at < answer.Length; at += room)
    {
        int length = Math.Min(room, answer.Length - at) + 8;
        stream.Write([4, (byte)(at + room >= answer.Length ? 1 : 0), (byte)(length >> 8), (byte)length, 0, 0, 1, 0]);
        stream.Write(answer, at, length - 8);
    }
}

// sp_executesql: the statement, its declaration, then the parameters, all strings.
byte[] Rpc(byte[] m)
{
    int at = BitConverter.ToInt32(m) + 6;
    var values = new List<(string Name, string? Value)>();
    while (at < m.Length)
    {
        string name = Encoding.Unicode.GetString(m, at + 1, m[at] * 2);
        at += 1 + m[at] * 2 + 1;
        // Parameters of any type other than nvarchar are refused here, while SQL Server accepts
        // the other parameter types a client can send.
        if (m[at] != 0xE7)
            throw new NotSupportedException("Only nvarchar parameters are supported");
        bool plp = BitConverter.ToUInt16(m, at + 1) == 0xFFFF;
        at += 8;
        var value = new MemoryStream();
        bool isNull;
        if (plp)
        {
            isNull = BitConverter.ToUInt64(m, at) == ulong.MaxValue;
            at += 8;
            for (int chunk; !isNull && (chunk = BitConverter.ToInt32(m, at)) != 0; at += chunk)
                value.Write(m, at += 4, chunk);
            at += isNull ? 0 : 4;
        }
        else
        {
            int length = BitConverter.ToUInt16(m, at);
            isNull = length == 0xFFFF;
            if (!isNull)
                value.Write(m, at + 2, length);
            at += 2 + (isNull ? 0 : length);
        }
        values.Add((name, isNull ? null : Encoding.Unicode.GetString(value.ToArray())));
    }
    return Run(values[0].Value!, values.Skip(2));
}

byte[] Run(string sql, IEnumerable<(string Name, string? Value)> parameters)
{
    sql = Regex.Replace(sql, @"\bn?varchar\s*\(\s*(\d+|max)\s*\)", "nvarchar COLLATE NOCASE", RegexOptions.IgnoreCase);
    var top = Regex.Match(sql, @"^\s*SELECT\s+(DISTINCT\s+)?TOP\s+(\d+)\s", RegexOptions.IgnoreCase);
    if (top.Success)
        sql = "SELECT " + top.Groups[1].Value + sql.Substring(top.Length) + " LIMIT " + top.Groups[2].Value;

    var answer = new MemoryStream();
    var w = new BinaryWriter(answer);
    // All client connections share one SQLite connection, and this lock runs their statements one
    // at a time, where SQL Server serves connections concurrently.
    lock (db)
    {
        using var command = db.CreateCommand();
        command.CommandText = sql;
        foreach (var (name, value) in parameters)
            command.Parameters.AddWithValue(name, (object?)value ?? DBNull.Value);
        using var reader = command.ExecuteReader();
        if (reader.FieldCount == 0)
        {
            Done(w, 0x10, 0xC3, reader.RecordsAffected);
            return answer.ToArray();
        }
        w.Write((byte)0x81);
        w.Write((ushort)reader.FieldCount);
        // Every column is announced as nvarchar and every value below is sent as its
        // invariant-culture text, so numbers and dates reach the client as strings, unlike SQL
        // Server, which sends each column in its own type.
        for (int i = 0; i < reader.FieldCount; i++)
        {
            w.Write(0);
            w.Write((ushort)1);
            w.Write([0xE7, 0x40, 0x1F, 0x09, 0x04, 0xD0, 0x00, 0x34]);
            Text(w, reader.GetName(i), false);
        }
        long rows = 0;
        for (; reader.Read(); rows++)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.IsDBNull(i))
                    w.Write((ushort)0xFFFF);
                else
                    Text(w, Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture)!, true, bytes: true);
            }
        }
        Done(w, 0x10, 0xC1, rows);
    }
    return answer.ToArray();
}

static byte[] LoginAnswer()
{
    var answer = new MemoryStream();
    var w = new BinaryWriter(answer);
    w.Write([0xE3, 8, 0, 7, 5, 0x09, 0x04, 0xD0, 0x00, 0x34, 0]);
    var name = Encoding.Unicode.GetBytes("solrorel");
    w.Write((byte)0xAD);
    w.Write((ushort)(1 + 4 + 1 + name.Length + 4));
    w.Write([1, 0x74, 0, 0, 4, (byte)(name.Length / 2)]);
    w.Write(name);
    w.Write([16, 0, 0, 0]);
    Done(w, 0, 0, 0);
    return answer.ToArray();
}

static byte[] ErrorAnswer(string message)
{
    var body = new MemoryStream();
    var b = new BinaryWriter(body);
    b.Write(50000);
    b.Write((byte)1);
    b.Write((byte)16);
    Text(b, message, true);
    Text(b, "solrorel", false);
    Text(b, "", false);
    b.Write(0);
    var answer = new MemoryStream();
    var w = new BinaryWriter(answer);
    w.Write((byte)0xAA);
    w.Write((ushort)body.Length);
    w.Write(body.ToArray());
    Done(w, 0x02, 0, 0);
    return answer.ToArray();
}

// B_VARCHAR (byte count of characters) or US_VARCHAR (ushort count), UCS-2;
// a row's NVARCHAR value counts bytes instead of characters.
static void Text(BinaryWriter w, string text, bool wide, bool bytes = false)
{
    var data = Encoding.Unicode.GetBytes(text);
    int count = bytes ? data.Length : text.Length;
    if (wide)
        w.Write((ushort)count);
    else
        w.Write((byte)count);
    w.Write(data);
}

static void Done(BinaryWriter w, ushort status, ushort command, long rows)
{
    w.Write((byte)0xFD);
    w.Write(status);
    w.Write(command);
    w.Write(rows);
}
