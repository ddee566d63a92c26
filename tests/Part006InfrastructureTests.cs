/*
 * Exercises infrastructure code against real temporary files and a loopback socket: DTO JSON round
 * trips and type-name binding, the data file writer and reader, the global translator, CSV export,
 * a SQLite database and a node client's handshake. xUnit creates one instance per test, so each
 * test gets its own directory, created in the constructor and deleted in Dispose. The translator
 * test changes process-wide state and undoes it in a finally block. The socket test runs the
 * server side on a task and checks the bytes the client sends back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.SqliteServer;
using Xunit;

namespace CMSA.Tests
{
    public class Part006InfrastructureTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without dashes, so every instance gets a distinct
        /// directory under the temp path.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "p006-" + Guid.NewGuid().ToString("N"));

        public Part006InfrastructureTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // The delete is recursive, so the files a test wrote are removed with the directory.
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void VersionedDtoRoundTripsAndSubBinderResolvesOldTypeName()
        {
            var id = DataGUID.Generate();
            var json = new JsonSerializer<IDataGUIDDTO>().Serialize(id.ToDTO());
            Assert.Equal(id, DataGUID.FromDTO(new JsonSerializer<IDataGUIDDTO>().Deserialize(json)));

            // A file from before the class moved to its namespace.
            var old = json.Replace(typeof(DataGUIDDTO_V1).FullName + ",", "Old.Place.DataGUIDDTO_V1,");
            // This guards that the replacement matched; if it had not, the next assertion would
            // prove nothing about old names.
            Assert.NotEqual(json, old);
            // The Json.NET-based serializer must bind the old name back to DataGUIDDTO_V1 to yield
            // the same id.
            Assert.Equal(id, DataGUID.FromDTO(new JsonSerializerUsingJsonNet<IDataGUIDDTO>().Deserialize(old)));
        }

        [Fact]
        public void DataFileIsWrittenAndReadBackAndDamagedFileIsRefused()
        {
            var path = Path.Combine(_dir, "data.json");
            // The test checks that the file text differs from the input, so the writer transforms
            // it, and the reader given the same true flag restores it.
            new WelrevelDataFileWriter().Write(path, "{\"a\":1}", true);
            Assert.NotEqual("{\"a\":1}", File.ReadAllText(path));
            Assert.Equal("{\"a\":1}", new WelrevelDataFileReader().Read(path, true));

            // Text the reader cannot restore must raise InvalidReadDataApplicationException rather
            // than come back as data.
            File.WriteAllText(path, "damaged");
            Assert.Throws<InvalidReadDataApplicationException>(() => new WelrevelDataFileReader().Read(path, true));
        }

        [Fact]
        public void TextIsTranslatedThroughRegisteredTranslator()
        {
            // TheGlobalization.Default is shared by all tests, so the finally block clears the
            // translator even when the assertion fails.
            TheGlobalization.Default.SetTranaslator(new UpperTranslator());
            try
            {
                Assert.Equal("HELLO", TheGlobalization.Default.T("hello"));
            }
            finally
            {
                TheGlobalization.Default.ClearTransrator();
            }
        }

        [Fact]
        public void DataTableIsWrittenAsCsv()
        {
            var table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("L*", typeof(double));
            table.Rows.Add("a \"b\"", 1.5);
            var path = Path.Combine(_dir, "t.csv");

            Assert.True(new CsvConverter().DatatableToCsv(table, path));
            // Fields are joined with the current culture's list separator, so the expected lines
            // are built from it and not from a fixed comma.
            var sep = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            // The value a "b" has its quotes doubled and is wrapped in quotes, giving "a ""b""";
            // the header and the number stay unquoted.
            Assert.Equal(new[] { "Name" + sep + "L*", "\"a \"\"b\"\"\"" + sep + "1.5" }, File.ReadAllLines(path));
        }

        [Fact]
        public void QueryRunsOnTemporarySqliteFile()
        {
            // The using block disposes the database before Dispose deletes the directory that
            // holds its file.
            using (var db = new HtSqliteDatabase(Path.Combine(_dir, "t.db")))
            {
                db.ExecuteNonQuery("create table item (id integer primary key, name text)");
                // Each dictionary holds one row's parameters, and each key carries the $ prefix
                // used in the SQL text.
                var p = new List<Dictionary<string, object>> { new Dictionary<string, object> { { "$name", "white" } } };
                Assert.Equal(1L, db.ExecuteInsertQuery("insert into item (name) values ($name)", p));
                // Every value comes back as a JSON string, so the integer id 1 reads as "1".
                Assert.Equal("{\"id\":\"1\",\"name\":\"white\"}", db.ExecQuery("select id, name from item where name = $name", p));
            }
        }

        [Fact]
        public void StoredGenericTypeNamesBindToTheirTypes()
        {
            // The names are written the way .NET Core writes them, with System.Private.CoreLib as
            // the assembly, and the binder must still resolve them to these types.
            var binder = WelrevelSerializationBinder.GetDefault();
            Assert.Equal(typeof(Dictionary<bool, int>), binder.BindToType("System.Private.CoreLib",
                "System.Collections.Generic.Dictionary`2[[System.Boolean, System.Private.CoreLib],[System.Int32, System.Private.CoreLib]]"));
            // This name nests a generic inside a generic: KeyValuePair`2 is the single argument of
            // List`1, and each argument sits in its own brackets.
            Assert.Equal(typeof(List<KeyValuePair<string, int>>), binder.BindToType("System.Private.CoreLib",
                "System.Collections.Generic.List`1[[System.Collections.Generic.KeyValuePair`2[[System.String, System.Private.CoreLib],[System.Int32, System.Private.CoreLib]], System.Private.CoreLib]]"));
        }

        [Fact]
        public void ComboBoxValueNotAmongTheItemsCanBeChangedAgain()
        {
            var e = new ApplicableEnumProperty<DayOfWeek>(DayOfWeek.Monday, new ObservableCollection<EnumDisplayItem<DayOfWeek>> { new EnumDisplayItem<DayOfWeek>(DayOfWeek.Monday, "Mon") });
            // Sunday is not among the items, so this sets a value outside the list before the next
            // call switches back.
            e.ChangeValue(DayOfWeek.Sunday);
            e.ChangeValue(DayOfWeek.Monday);
            // Monday here shows the second change took effect after the value had left the list.
            Assert.Equal(DayOfWeek.Monday, e.Value.Value);

            var c = new ApplicableWelrevelComboBoxProperty<int>(1, new ObservableCollection<WelrevelComboBoxItem<int>> { new WelrevelComboBoxItem<int>(1, "1") });
            // The same check for the combo box property: 2 is outside its single item.
            c.ChangeValue(2);
            c.ChangeValue(1);
            Assert.Equal(1, c.Value.Value);
        }

        /// <summary>
        /// Upper-cases the id's value, so the result shows the text went through this translator.
        /// </summary>
        private class UpperTranslator : ITranslator
        {
            public CultureInfo CurrentCulture => CultureInfo.InvariantCulture;

            public void Select(string name)
            {
            }

            public string Translate(IDString id)
            {
                return id.Value.ToUpperInvariant();
            }
        }

        [Fact]
        public void ClientTakesTheReplySizeThatArrivesWithTheOk()
        {
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint for
            // the client.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var peer = Task.Run(() =>
            {
                using (var socket = listener.AcceptTcpClient())
                using (var stream = socket.GetStream())
                {
                    stream.ReadTimeout = 5000;
                    Func<int, string> read = count =>
                    {
                        var b = new byte[count];
                        // The loop reads until count bytes have arrived or Read returns 0 at the
                        // end of the stream; r starts at 1 only so the loop is entered.
                        for (int n = 0, r = 1; n < count && r > 0; n += r) r = stream.Read(b, n, count - n);
                        // A short read leaves zero bytes at the end of the buffer, and these are
                        // trimmed off.
                        return Encoding.UTF8.GetString(b).TrimEnd('\0');
                    };
                    Action<string> write = text => stream.Write(Encoding.UTF8.GetBytes(text), 0, Encoding.UTF8.GetByteCount(text));
                    var size = new byte[16];
                    // The client's first message is the request size as decimal text, taken from a
                    // single Read of at most 16 bytes.
                    int requestSize = int.Parse(Encoding.UTF8.GetString(size, 0, stream.Read(size, 0, size.Length)));
                    write("OK");
                    read(requestSize);
                    write("OK8"); // the OK for the request and the reply's size, in one write
                    // The client must answer the reply size with a two-byte OK before the reply is
                    // sent.
                    string sizeAnswer = read(2);
                    write("{\"rc\":0}");
                    // After the 8-byte reply the client sends a final OK, so a correct client
                    // yields "OKOK".
                    return sizeAnswer + read(2);
                }
            });
            try
            {
                // The client must split "OK8" into the OK and the size 8, then read exactly the 8
                // bytes of {"rc":0}.
                Assert.True(new NodeClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port).RequestConnection());
                Assert.Equal("OKOK", peer.Result);
            }
            finally
            {
                // Stopping in finally frees the port even when an assertion fails.
                listener.Stop();
            }
        }
    }
}
