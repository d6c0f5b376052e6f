// Stand-in for Microsoft SQL Server (not the real product): a TDS 7.4 listener on 127.0.0.1 for
// System.Data.SqlClient, without TLS. It takes any login, and hands SQL batches and sp_executesql
// calls to the SQLite database in database.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    /// <summary>
    /// SQL Server stand-in: serves TDS on 127.0.0.1, one thread a connection
    /// </summary>
    public class tdsServer
    {
        // Chinese_PRC_CI_AS: LCID 0x0804, ignore case, kana and width; varchar travels as code page 936
        private static readonly byte[] collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
        private static readonly Encoding ansi;
        private const int packetSize = 4096;
        private readonly TcpListener listener;
        private readonly database db = new database();

        static tdsServer()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            ansi = Encoding.GetEncoding(936);
        }

        /// <summary>
        /// A server on 127.0.0.1:port (0: any free port) whose database has run the given scripts
        /// </summary>
        public tdsServer(int port, params string[] scripts)
        {
            foreach (string script in scripts)
            {
                int changed;
                db.execute(File.ReadAllText(script), new KeyValuePair<string, object>[0], out changed);
            }
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        /// <summary>
        /// The port it listens on
        /// </summary>
        public int port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        /// <summary>
        /// Starts listening
        /// </summary>
        public void start()
        {
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        new Thread(() => serve(client)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Stops listening
        /// </summary>
        public void stop()
        {
            listener.Stop();
        }

        private void serve(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                try
                {
                    byte type;
                    for (byte[] msg = readMessage(stream, out type); msg != null; msg = readMessage(stream, out type))
                    {
                        MemoryStream reply = new MemoryStream();
                        BinaryWriter w = new BinaryWriter(reply);
                        switch (type)
                        {
                            case 0x12: prelogin(w); break;
                            case 0x10: login(w, msg); break;
                            case 0x01: batch(w, msg); break;
                            case 0x03: rpc(w, msg); break;
                            case 0x06: done(w, 0xFD, 0x20, 0, 0); break;
                            // Any other message type closes the connection without a reply.
                            default: return;
                        }
                        send(stream, reply.ToArray());
                    }
                }
                catch (IOException) { }
            }
        }

        /// <summary>
        /// Reads one message, all of its packets; null when the client has gone
        /// </summary>
        private static byte[] readMessage(Stream stream, out byte type)
        {
            MemoryStream msg = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            do
            {
                if (!readFull(stream, header, 8)) return null;
                type = header[0];
                byte[] data = new byte[((header[2] << 8) | header[3]) - 8];
                if (!readFull(stream, data, data.Length)) return null;
                msg.Write(data, 0, data.Length);
            } while ((header[1] & 0x01) == 0);
            return msg.ToArray();
        }

        private static bool readFull(Stream stream, byte[] buffer, int count)
        {
            for (int got = 0, n; got < count; got += n)
            {
                if ((n = stream.Read(buffer, got, count - got)) == 0) return false;
            }
            return true;
        }

        /// <summary>
        /// Sends a reply as tabular-result packets
        /// </summary>
        private static void send(Stream stream, byte[] data)
        {
            int offset = 0;
            byte id = 1;
            do
            {
                int len = Math.Min(packetSize - 8, data.Length - offset);
                bool last = offset + len == data.Length;
                stream.Write(new byte[] { 0x04, (byte)(last ? 0x01 : 0x00), (byte)((len + 8) >> 8), (byte)(len + 8), 0, 0, id++, 0 }, 0, 8);
                stream.Write(data, offset, len);
                offset += len;
            } while (offset < data.Length);
            stream.Flush();
        }

        /// <summary>
        /// PRELOGIN: version 15.0, encryption not supported, no MARS
        /// </summary>
        private static void prelogin(BinaryWriter w)
        {
            // This stub always answers that encryption is not supported and reports a fixed
            // version. SQL Server can offer or require TLS.
            w.Write(new byte[] {
                0x00, 0, 16, 0, 6,
                0x01, 0, 22, 0, 1,
                0x04, 0, 23, 0, 1,
                0xFF,
                15, 0, 0x07, 0xD0, 0, 0,
                0x02,
                0x00 });
        }

        /// <summary>
        /// LOGIN7: any login is taken; the database is the one it names
        /// </summary>
        private static void login(BinaryWriter w, byte[] msg)
        {
            // Any user name and password are accepted without a check, and the database named is
            // echoed back without checking that it exists. SQL Server rejects a login it cannot
            // authenticate and a database it cannot open.
            int at = BitConverter.ToUInt16(msg, 68), chars = BitConverter.ToUInt16(msg, 70);
            string name = chars == 0 ? "master" : Encoding.Unicode.GetString(msg, at, chars * 2);
            token(w, 0xE3, b => { b.Write((byte)1); bVarchar(b, name); bVarchar(b, "master"); });
            token(w, 0xE3, b => { b.Write((byte)7); b.Write((byte)collation.Length); b.Write(collation); b.Write((byte)0); });
            token(w, 0xAD, b =>
            {
                b.Write((byte)1);
                b.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                bVarchar(b, "Microsoft SQL Server");
                b.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            });
            done(w, 0xFD, 0, 0, 0);
        }

        /// <summary>
        /// SQL batch: ALL_HEADERS, then the text
        /// </summary>
        private void batch(BinaryWriter w, byte[] msg)
        {
            int skip = BitConverter.ToInt32(msg, 0);
            run(w, Encoding.Unicode.GetString(msg, skip, msg.Length - skip), new List<KeyValuePair<string, object>>(), false);
        }

        /// <summary>
        /// RPC: sp_executesql(@stmt, @params, parameters...)
        /// </summary>
        private void rpc(BinaryWriter w, byte[] msg)
        {
            tdsReader r = new tdsReader(msg, BitConverter.ToInt32(msg, 0));
            int nameLen = r.u16();
            string proc = nameLen == 0xFFFF ? (r.u16() == 10 ? "sp_executesql" : "") : r.ucs2(nameLen);
            r.u16();
            List<KeyValuePair<string, object>> args = new List<KeyValuePair<string, object>>();
            string missing = null;
            while (r.more)
            {
                string name = r.ucs2(r.u8());
                // a parameter sent as "default" (its Value was null) has no value here
                if ((r.u8() & 0x02) != 0 && missing == null) missing = name;
                args.Add(new KeyValuePair<string, object>(name, r.value()));
            }
            // Only sp_executesql is run here. Any other procedure name gets error 2812, whereas
            // SQL Server runs any stored procedure that exists.
            if (proc != "sp_executesql" || args.Count == 0 || missing != null)
            {
                if (missing != null) error(w, 8178, "The parameterized query expects the parameter '" + missing + "', which was not supplied.");
                else error(w, 2812, "Could not find stored procedure '" + proc + "'.");
                done(w, 0xFE, 0x02, 0, 0);
                return;
            }
            run(w, (string)args[0].Value, args.GetRange(Math.Min(2, args.Count), Math.Max(0, args.Count - 2)), true);
        }

        /// <summary>
        /// Runs the statement and writes its results: COLMETADATA, ROWs and DONE; an ERROR where it fails
        /// </summary>
        private void run(BinaryWriter w, string sql, List<KeyValuePair<string, object>> args, bool inProc)
        {
            byte doneToken = inProc ? (byte)0xFF : (byte)0xFD;
            List<resultSet> results;
            int changed;
            try
            {
                results = db.execute(sql, args, out changed);
            }
            catch (SqliteException e)
            {
                // Every SQLite failure is reported as error 50000 with SQLite's message. SQL
                // Server's errors carry their own numbers and text.
                error(w, 50000, e.Message);
                done(w, inProc ? (byte)0xFE : (byte)0xFD, 0x02, 0, 0);
                return;
            }
            foreach (resultSet rs in results)
            {
                writeResult(w, rs);
                done(w, doneToken, 0x11, 0xC1, rs.rows.Count);
            }
            if (changed >= 0)
            {
                string verb = sql.TrimStart().Split(' ', '(')[0].ToLowerInvariant();
                done(w, doneToken, 0x11, verb == "insert" ? 0xC3 : verb == "delete" ? 0xC4 : 0xC5, changed);
            }
            if (inProc)
            {
                w.Write((byte)0x79);
                w.Write(0);
                done(w, 0xFE, 0, 0, 0);
            }
            else
            {
                done(w, 0xFD, 0, 0, 0);
            }
        }

        /// <summary>
        /// COLMETADATA and ROWs: a column of integers as INT, any other as NVARCHAR(MAX)
        /// </summary>
        private static void writeResult(BinaryWriter w, resultSet rs)
        {
            // Column types come from the values: a column holding only integers, in at least one
            // row, is sent as INT, and any other column is sent as NVARCHAR(MAX). SQL Server
            // reports each column's declared type, so readers here see strings where the schema
            // declares other types.
            int count = rs.names.Count;
            bool[] isInt = new bool[count];
            for (int i = 0; i < count; i++)
            {
                isInt[i] = rs.rows.Count > 0 && rs.rows.TrueForAll(row => row[i] == null || row[i] is long);
            }
            w.Write((byte)0x81);
            w.Write((ushort)count);
            for (int i = 0; i < count; i++)
            {
                w.Write(0);
                w.Write((ushort)0x0001);
                if (isInt[i])
                {
                    w.Write(new byte[] { 0x26, 4 });
                }
                else
                {
                    w.Write((byte)0xE7);
                    w.Write((ushort)0xFFFF);
                    w.Write(collation);
                }
                bVarchar(w, rs.names[i]);
            }
            foreach (object[] row in rs.rows)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < count; i++)
                {
                    if (isInt[i])
                    {
                        w.Write((byte)(row[i] == null ? 0 : 4));
                        if (row[i] != null) w.Write((int)(long)row[i]);
                    }
                    else if (row[i] == null)
                    {
                        w.Write(ulong.MaxValue);
                    }
                    else
                    {
                        byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(row[i], System.Globalization.CultureInfo.InvariantCulture));
                        w.Write((ulong)text.Length);
                        if (text.Length > 0)
                        {
                            w.Write(text.Length);
                            w.Write(text);
                        }
                        w.Write(0);
                    }
                }
            }
        }

        private static void done(BinaryWriter w, byte token, int status, int command, long rows)
        {
            w.Write(token);
            w.Write((ushort)status);
            w.Write((ushort)command);
            w.Write(rows);
        }

        private static void error(BinaryWriter w, int number, string message)
        {
            token(w, 0xAA, b =>
            {
                b.Write(number);
                b.Write((byte)1);
                b.Write((byte)16);
                b.Write((ushort)message.Length);
                b.Write(Encoding.Unicode.GetBytes(message));
                bVarchar(b, "");
                bVarchar(b, "");
                b.Write(1);
            });
        }

        /// <summary>
        /// A token whose body follows its USHORT length
        /// </summary>
        private static void token(BinaryWriter w, byte type, Action<BinaryWriter> body)
        {
            MemoryStream m = new MemoryStream();
            body(new BinaryWriter(m));
            w.Write(type);
            w.Write((ushort)m.Length);
            w.Write(m.ToArray());
        }

        private static void bVarchar(BinaryWriter w, string s)
        {
            w.Write((byte)s.Length);
            w.Write(Encoding.Unicode.GetBytes(s));
        }

        /// <summary>
        /// Reads the RPC request's fields and parameter values
        /// </summary>
        private class tdsReader
        {
            private readonly byte[] msg;
            private int pos;

            public tdsReader(byte[] msg, int pos)
            {
                this.msg = msg;
                this.pos = pos;
            }

            public bool more
            {
                get { return pos < msg.Length; }
            }

            public int u8()
            {
                return msg[pos++];
            }

            public int u16()
            {
                pos += 2;
                return BitConverter.ToUInt16(msg, pos - 2);
            }

            public string ucs2(int chars)
            {
                pos += chars * 2;
                return Encoding.Unicode.GetString(msg, pos - chars * 2, chars * 2);
            }

            private byte[] bytes(long n)
            {
                byte[] b = new byte[n];
                Array.Copy(msg, pos, b, 0, n);
                pos += (int)n;
                return b;
            }

            /// <summary>
            /// A parameter's TYPE_INFO and value: int, varchar, nvarchar, text or ntext; null for NULL
            /// </summary>
            public object value()
            {
                int type = u8();
                if (type == 0x26)
                {
                    u8();
                    int len = u8();
                    byte[] b = bytes(len);
                    return len == 0 ? null : len == 1 ? b[0] : len == 2 ? BitConverter.ToInt16(b, 0) : len == 4 ? BitConverter.ToInt32(b, 0) : (object)BitConverter.ToInt64(b, 0);
                }
                byte[] data;
                if (type == 0xA7 || type == 0xE7)
                {
                    int max = u16();
                    pos += 5;
                    if (max == 0xFFFF)
                    {
                        data = plp();
                    }
                    else
                    {
                        int len = u16();
                        data = len == 0xFFFF ? null : bytes(len);
                    }
                }
                else if (type == 0x23 || type == 0x63)
                {
                    pos += 4 + 5;
                    int len = BitConverter.ToInt32(bytes(4), 0);
                    data = len == -1 ? null : bytes(len);
                }
                else
                {
                    // Other parameter types throw IOException here, which ends the connection in
                    // serve. SQL Server accepts them.
                    throw new IOException("parameter type 0x" + type.ToString("X2") + " is not supported");
                }
                return data == null ? null : (type == 0xE7 || type == 0x63 ? Encoding.Unicode : ansi).GetString(data);
            }

            /// <summary>
            /// A PLP value: total length, then chunks until one of length 0
            /// </summary>
            private byte[] plp()
            {
                if (BitConverter.ToUInt64(bytes(8), 0) == ulong.MaxValue) return null;
                MemoryStream m = new MemoryStream();
                for (int len = BitConverter.ToInt32(bytes(4), 0); len > 0; len = BitConverter.ToInt32(bytes(4), 0))
                {
                    m.Write(bytes(len), 0, len);
                }
                return m.ToArray();
            }
        }
    }
}
