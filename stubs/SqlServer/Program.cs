// Stand-in for SQL Server: speaks TDS 7.4 on 127.0.0.1:1433 to the site's System.Data.SqlClient
// and hands every statement and parameter, unchanged, to MariaDB through MySqlConnector.
// Every result comes from MariaDB. On its first start it creates database bas from the schema
// file (argument 1), rewriting only identity(1,1), which MariaDB lacks.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using MySqlConnector;

static class Program
{
    static readonly string Maria = Environment.GetEnvironmentVariable("MARIADB") ?? "Server=127.0.0.1;Port=3307;User ID=root;AllowUserVariables=true;";
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    static void Main(string[] args)
    {
        using (var db = new MySqlConnection(Maria))
        {
            db.Open();
            if (new MySqlCommand("select count(*) from information_schema.schemata where schema_name='bas'", db).ExecuteScalar().ToString() == "0")
            {
                string schema = Regex.Replace(File.ReadAllText(args[0]), @"identity\s*\(\s*1\s*,\s*1\s*\)", "auto_increment", RegexOptions.IgnoreCase);
                new MySqlCommand("create database bas character set utf8mb4; use bas; " + schema, db).ExecuteNonQuery();
            }
        }
        var listener = new TcpListener(IPAddress.Loopback, 1433);
        listener.Start();
        Console.WriteLine("SQL Server stand-in on 127.0.0.1:1433");
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient client)
    {
        using (client)
        using (var db = new MySqlConnection(Maria + "Database=bas;"))
        {
            Stream net = client.GetStream();
            try
            {
                byte[] msg;
                int type;
                while ((msg = ReadMessage(net, out type)) != null)
                {
                    if (type == 0x12) Send(net, Prelogin());
                    else if (type == 0x10) { db.Open(); Send(net, LoginAck()); }
                    else if (type == 0x01) Send(net, Run(db, Encoding.Unicode.GetString(msg, Headers(msg), msg.Length - Headers(msg)), null, false));
                    else if (type == 0x03) Send(net, Rpc(db, msg));
                    else if (type == 0x06) Send(net, Done(0xFD, 0x20, 0, 0));
                }
            }
            catch (IOException) { }
        }
    }

    static byte[] ReadMessage(Stream net, out int type)
    {
        var body = new MemoryStream();
        byte[] head = new byte[8];
        type = 0;
        while (true)
        {
            if (!Fill(net, head)) return null;
            type = head[0];
            byte[] part = new byte[((head[2] << 8) | head[3]) - 8];
            if (!Fill(net, part)) return null;
            body.Write(part, 0, part.Length);
            if ((head[1] & 1) == 1) return body.ToArray();
        }
    }

    static bool Fill(Stream net, byte[] buf)
    {
        for (int got = 0, n; got < buf.Length; got += n)
            if ((n = net.Read(buf, got, buf.Length - got)) <= 0) return false;
        return true;
    }

    static void Send(Stream net, byte[] data)
    {
        const int Size = 4096;
        int off = 0, id = 1;
        do
        {
            int len = Math.Min(Size - 8, data.Length - off);
            bool last = off + len == data.Length;
            net.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((len + 8) >> 8), (byte)(len + 8), 0, 0, (byte)id++, 0 }, 0, 8);
            net.Write(data, off, len);
            off += len;
        } while (off < data.Length);
    }

    static int Headers(byte[] msg)
    {
        return BitConverter.ToInt32(msg, 0);
    }

    static byte[] Prelogin()
    {
        // VERSION, ENCRYPTION = 2 (not supported: the session stays plain), INSTOPT, MARS
        return new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF,
            15, 0, 0x07, 0xD0, 0, 0, 2, 0, 0 };
    }

    static byte[] LoginAck()
    {
        var w = new Writer();
        w.Token(0xE3, b => { b.Write((byte)1); b.BVarchar("bas"); b.BVarchar(""); });
        w.Token(0xE3, b => { b.Write((byte)7); b.Write((byte)5); b.Write(Collation); b.Write((byte)0); });
        w.Token(0xAD, b => { b.Write((byte)1); b.Write(new byte[] { 0x74, 0, 0, 4 }); b.BVarchar("SQL Server stand-in"); b.Write(new byte[] { 15, 0, 0, 0 }); });
        w.Write(Done(0xFD, 0, 0, 0));
        return w.Bytes();
    }

    static byte[] Done(byte token, ushort status, ushort cmd, long rows)
    {
        var w = new Writer();
        w.Write(token); w.Write(status); w.Write(cmd); w.Write(rows);
        return w.Bytes();
    }

    // RPC to sp_executesql: @stmt, @params, then the values, all as NVARCHAR
    static byte[] Rpc(MySqlConnection db, byte[] msg)
    {
        var r = new BinaryReader(new MemoryStream(msg));
        r.ReadBytes(Headers(msg));
        ushort nameLen = r.ReadUInt16();
        if (nameLen == 0xFFFF) r.ReadUInt16(); else r.ReadBytes(nameLen * 2);
        r.ReadUInt16();
        string stmt = null;
        var cmd = new MySqlCommand();
        while (r.BaseStream.Position < r.BaseStream.Length)
        {
            string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
            r.ReadByte();
            object value = ReadValue(r);
            if (stmt == null) stmt = (string)value;
            else if (name != "@params") cmd.Parameters.AddWithValue(name, value);
        }
        return Run(db, stmt, cmd, true);
    }

    static object ReadValue(BinaryReader r)
    {
        byte type = r.ReadByte();
        if (type == 0x26)
        {
            r.ReadByte();
            int n = r.ReadByte();
            return n == 0 ? DBNull.Value : n == 8 ? r.ReadInt64() : (object)r.ReadInt32();
        }
        if (type != 0xE7 && type != 0xEF) throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
        ushort max = r.ReadUInt16();
        r.ReadBytes(5);
        if (max != 0xFFFF)
        {
            ushort len = r.ReadUInt16();
            return len == 0xFFFF ? DBNull.Value : (object)Encoding.Unicode.GetString(r.ReadBytes(len));
        }
        if (r.ReadUInt64() == ulong.MaxValue) return DBNull.Value;
        var text = new MemoryStream();
        for (int chunk; (chunk = r.ReadInt32()) != 0; ) text.Write(r.ReadBytes(chunk), 0, chunk);
        return Encoding.Unicode.GetString(text.ToArray());
    }

    static byte[] Run(MySqlConnection db, string sql, MySqlCommand cmd, bool rpc)
    {
        cmd = cmd ?? new MySqlCommand();
        cmd.Connection = db;
        cmd.CommandText = sql;
        var w = new Writer();
        try
        {
            using (MySqlDataReader reader = cmd.ExecuteReader())
            {
                long rows = reader.RecordsAffected < 0 ? 0 : reader.RecordsAffected;
                if (reader.FieldCount > 0)
                {
                    rows = Results(reader, w);
                }
                if (rpc)
                {
                    w.Write(Done(0xFF, 0x10, 0xC1, rows));
                    w.Write((byte)0x79); w.Write(0);
                    w.Write(Done(0xFE, 0, 0xE0, 0));
                }
                else w.Write(Done(0xFD, 0x10, 0xC1, rows));
            }
        }
        catch (MySqlException e)
        {
            w = new Writer();
            w.Token(0xAA, b => { b.Write(50000); b.Write((byte)1); b.Write((byte)16); b.Write((ushort)e.Message.Length); b.Write(Encoding.Unicode.GetBytes(e.Message)); b.BVarchar("stand-in"); b.BVarchar(""); b.Write(1); });
            w.Write(Done(rpc ? (byte)0xFE : (byte)0xFD, 0x02, 0, 0));
        }
        return w.Bytes();
    }

    static long Results(MySqlDataReader reader, Writer w)
    {
        int n = reader.FieldCount;
        var kinds = new byte[n];
        w.Write((byte)0x81); w.Write((ushort)n);
        for (int i = 0; i < n; i++)
        {
            Type t = reader.GetFieldType(i);
            w.Write(0); w.Write((ushort)1);
            if (t == typeof(int) || t == typeof(short) || t == typeof(sbyte) || t == typeof(byte) || t == typeof(ushort)) { kinds[i] = 4; w.Write((byte)0x26); w.Write((byte)4); }
            else if (t == typeof(long) || t == typeof(uint) || t == typeof(ulong)) { kinds[i] = 8; w.Write((byte)0x26); w.Write((byte)8); }
            else if (t == typeof(double) || t == typeof(float) || t == typeof(decimal)) { kinds[i] = 0x6D; w.Write((byte)0x6D); w.Write((byte)8); }
            else if (t == typeof(DateTime)) { kinds[i] = 0x6F; w.Write((byte)0x6F); w.Write((byte)8); }
            else { kinds[i] = 0xE7; w.Write((byte)0xE7); w.Write((ushort)0xFFFF); w.Write(Collation); }
            w.BVarchar(reader.GetName(i));
        }
        long rows = 0;
        for (; reader.Read(); rows++)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < n; i++)
            {
                bool isNull = reader.IsDBNull(i);
                switch (kinds[i])
                {
                    case 4: w.Write((byte)(isNull ? 0 : 4)); if (!isNull) w.Write(Convert.ToInt32(reader.GetValue(i))); break;
                    case 8: w.Write((byte)(isNull ? 0 : 8)); if (!isNull) w.Write(Convert.ToInt64(reader.GetValue(i))); break;
                    case 0x6D: w.Write((byte)(isNull ? 0 : 8)); if (!isNull) w.Write(Convert.ToDouble(reader.GetValue(i))); break;
                    case 0x6F:
                        w.Write((byte)(isNull ? 0 : 8));
                        if (!isNull)
                        {
                            DateTime d = reader.GetDateTime(i);
                            w.Write((d.Date - new DateTime(1900, 1, 1)).Days);
                            w.Write((int)Math.Min(25919999, Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3)));
                        }
                        break;
                    default:
                        if (isNull) { w.Write(ulong.MaxValue); break; }
                        byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(reader.GetValue(i)));
                        w.Write((ulong)text.Length);
                        if (text.Length > 0) { w.Write(text.Length); w.Write(text); }
                        w.Write(0);
                        break;
                }
            }
        }
        return rows;
    }

    class Writer : BinaryWriter
    {
        public Writer() : base(new MemoryStream()) { }

        public void BVarchar(string s)
        {
            Write((byte)s.Length);
            Write(Encoding.Unicode.GetBytes(s));
        }

        // a token with a USHORT length before its data
        public void Token(byte token, Action<Writer> data)
        {
            var body = new Writer();
            data(body);
            byte[] b = body.Bytes();
            Write(token); Write((ushort)b.Length); Write(b);
        }

        public byte[] Bytes()
        {
            Flush();
            return ((MemoryStream)BaseStream).ToArray();
        }
    }
}
