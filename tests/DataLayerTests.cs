/*
 * Checks the Sqlite_Util methods, reached by reflection, that create a SQLite project file, save a
 * KnxDataSet into it, read it back, and convert an .sdf project made by CreateDb. Project builds a
 * data set with the template ControlTypes rows and rows in every other table. Rows turns a data
 * set into culture-independent text, and each round trip is judged by comparing that text before
 * and after. A Dialogs scope with no answers wraps the calls, and its Seen list, read after the
 * scope ends, tells whether any message box appeared.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Client;
using Xunit;
using Ce = Client.KnxDataSetTableAdapters;

namespace Tests
{
    /// <summary>The data layer: Sqlite_Util creating, saving and reading .sqlite projects, and an .sdf file made by CreateDb converted to .sqlite.</summary>
    public class DataLayerTests
    {
        /// <summary>
        /// Sqlite_Util's methods are called as static members through this Type. ClientType throws
        /// if no such type exists.
        /// </summary>
        static readonly Type Util = Priv.ClientType("Sqlite_Util");

        /// <summary>
        /// values holds column names and values in turn: ("Name", "Page0", "BackgroundColor",
        /// -65536) sets two columns. The row is returned after it has been added, so its key
        /// columns can fill the rows that refer to it.
        /// </summary>
        static DataRow Add(DataTable table, params object[] values)
        {
            DataRow row = table.NewRow();
            for (int i = 0; i < values.Length; i += 2)
                row[(string)values[i]] = values[i + 1];
            table.Rows.Add(row);
            return row;
        }

        /// <summary>A project as the window keeps it: ControlTypes from the template, then a row in every other table.</summary>
        static KnxDataSet Project()
        {
            KnxDataSet ds = new KnxDataSet();
            Ce.ControlTypesTableAdapter types = new Ce.ControlTypesTableAdapter();
            // The adapter's connection is pointed at the Knx.sdf in the test assembly's folder,
            // replacing whatever connection the adapter would use on its own.
            types.Connection = new SqlCeConnection("Data Source=" + Path.Combine(Path.GetDirectoryName(typeof(DataLayerTests).Assembly.Location), "Knx.sdf"));
            types.Fill(ds.ControlTypes);
            // Accepting here leaves the template ControlTypes rows Unchanged, while every row
            // added below stays Added.
            ds.AcceptChanges();

            byte[] picture = { 137, 80, 78, 71, 0, 255 };
            DateTime when = new DateTime(2024, 5, 6, 7, 8, 9);
            Add(ds.DbProperties, "Name", "Size", "DataType", "Size", "Value", "{Width=800, Height=480}");
            DataRow page0 = Add(ds.Pages, "Name", "Page0", "BackgroundImage", picture, "BackgroundColor", -65536);
            DataRow page1 = Add(ds.Pages, "Name", "Kitchen");
            DataRow co = Add(ds.CommObjects, "Name", "Light", "DatapointType", 1, "ReadWriteType", 2);
            DataRow ga = Add(ds.GroupAddresses, "Name", "1/2/3 (Light)", "GroupNum", 1, "GroupName", "Lights", "IntermediateGroupNum", 2,
                             "AddressNum", 3, "DatapointType", 1, "DataFormat", "1 bit", "Value", "True", "TimeStamp", when, "LinkAddresses", "1/2/4");
            // Links, controls, properties, logs and scenes read their foreign keys from rows added
            // above, so the tables must be filled in this order.
            Add(ds.CommObjects_GroupAddresses, "CommObject", co["CommObject"], "GroupAddress", ga["GroupAddress"], "Xmit", true);
            DataRow sw = Add(ds.Controls, "Name", "KnxDataSwitch0", "ControlType", 7, "Page", page0["Page"], "X", 10, "Y", 20, "Height", 30, "Width", 40, "CommObject", co["CommObject"]);
            DataRow label = Add(ds.Controls, "Name", "KnxLabel0", "ControlType", 2, "Page", page1["Page"], "X", 5, "Y", 6, "Height", 23, "Width", 100);
            Add(ds.Properties, "Control", sw["Control"], "Name", "BackColor", "DataType", "String", "Value", "Red;-65536");
            Add(ds.Properties, "Control", sw["Control"], "Name", "ImageOn", "DataType", "Icon", "Image", picture);
            Add(ds.Properties, "Control", label["Control"], "Name", "Text", "DataType", "String", "Value", "Hello");
            Add(ds.Logs, "GroupAddress", ga["GroupAddress"], "Timestamp", when, "Value", "1");
            Add(ds.Scenes, "Control", sw["Control"], "GroupAddress", ga["GroupAddress"], "Value", "On", "DelayInSec", 5);
            Add(ds.Sounds, "Name", "bell.wav", "Data", new byte[] { 82, 73, 70, 70, 9 });
            return ds;
        }

        /// <summary>Every row of every table but ControlTypes, as text.</summary>
        static List<string> Rows(KnxDataSet ds)
        {
            List<string> rows = new List<string>();
            foreach (DataTable table in ds.Tables)
            {
                // ControlTypes is checked by count instead, because a read can add template rows
                // to it.
                if (table.TableName == "ControlTypes") continue;
                // Rows are sorted by the first column, so the text does not depend on the order in
                // which the file returns them.
                foreach (DataRow row in table.Select("", table.Columns[0].ColumnName))
                    rows.Add(table.TableName + ": " + string.Join(" | ", row.ItemArray.Select(v => v is byte[] ? Convert.ToBase64String((byte[])v)
                                                                                             : v is DateTime ? ((DateTime)v).ToString("s")
                                                                                             : Convert.ToString(v, CultureInfo.InvariantCulture))));
            }
            return rows;
        }

        static KnxDataSet ReadSqlite(string file)
        {
            KnxDataSet back = new KnxDataSet();
            // The result must be true, because false is what a failed read returns, as the last
            // test shows.
            Assert.True((bool)Priv.Call(Util, "SqLiteDataFillFrom_SDF_To_SqLite", back, file, false));
            return back;
        }

        static long Scalar(string file, string sql)
        {
            using (SQLiteConnection c = new SQLiteConnection("Data Source=" + file))
            {
                c.Open();
                // SQLite returns count(*) as a 64-bit integer, hence the cast to long.
                return (long)new SQLiteCommand(sql, c).ExecuteScalar();
            }
        }

        [Fact]
        public void SqliteFileKeepsEveryTableAndGetsMissingControlTypesFromTheTemplate()
        {
            KnxDataSet project = Project();
            string file = Files.Temp("p.sqlite");
            Dialogs d;
            // Everything runs inside a BesideProgram scope for Knx.sdf and a Dialogs with no
            // answers, which would cancel and record any dialog that opened.
            using (new BesideProgram("Knx.sdf"))
            using (d = new Dialogs())
            {
                Assert.True((bool)Priv.Call(Util, "SqLite_CreateNewDB", file));
                // Save writes into the file SqLite_CreateNewDB made. Into a file without the
                // project's tables it writes nothing, as the last test shows.
                Assert.True((bool)Priv.Call(Util, "SqLiteDbSave", project, file));
                KnxDataSet back = ReadSqlite(file);
                // Every row outside ControlTypes survives the save and the read unchanged as text.
                Assert.Equal(Rows(project), Rows(back));
                Assert.Equal(78, back.ControlTypes.Count);
                // A plain read leaves no pending changes in the data set.
                Assert.False(back.HasChanges());

                // An older file without the last ControlTypes gets them from Knx.sdf, as new rows the next save writes.
                using (SQLiteConnection c = new SQLiteConnection("Data Source=" + file))
                {
                    c.Open();
                    // The file is edited directly through SQLite to remove the control types whose
                    // key is above 75.
                    new SQLiteCommand("DELETE FROM ControlTypes WHERE ControlType > 75", c).ExecuteNonQuery();
                }
                back = ReadSqlite(file);
                // The removed types come back as Added rows, in this order, and they are the only
                // Added rows.
                Assert.Equal(new[] { "Home", "Inc_KnxSetPoint", "Dec_KnxSetPoint" },
                             back.ControlTypes.Select("", "", DataViewRowState.Added).Select(r => (string)r["Name"]));
                Assert.True((bool)Priv.Call(Util, "SqLiteDbSave", back, file));
                // The next save writes those Added rows, which brings the file's count back up.
                Assert.Equal(78L, Scalar(file, "SELECT count(*) FROM ControlTypes"));
            }
            // Seen is read after the scope ends: no dialog appeared during the whole round trip.
            Assert.Empty(d.Seen);
        }

        [Fact]
        public void SdfFileMadeByCreateDbKeepsEveryTableAndConvertsToSqlite()
        {
            string sdf = Files.Temp("p.sdf"), sqlite = Files.Temp("p.sqlite");
            // CreateDb, a static method of KnxProject, writes the .sdf project at the given path.
            Priv.Call(typeof(KnxProject), "CreateDb", sdf);

            // Save As .sqlite from an .sdf project: every table of the .sdf is read, its rows loaded as new rows and
            // written into a new file.
            Dialogs d;
            using (new BesideProgram("Knx.sdf"))
            using (d = new Dialogs())
            {
                KnxDataSet converted = new KnxDataSet();
                // Loading the .sdf fills ControlTypes with the full template count.
                Assert.True((bool)Priv.Call(Util, "LoadDbSqLite_From_DbSdf", converted, sdf));
                Assert.Equal(78, converted.ControlTypes.Count);
                Assert.True((bool)Priv.Call(Util, "SqLite_CreateNewDB", sqlite));
                Assert.True((bool)Priv.Call(Util, "SqLiteDbSave", converted, sqlite));
                // Reading the new SQLite file back gives the same count, so the converted rows
                // were written to the file and not just kept in memory.
                Assert.Equal(78, ReadSqlite(sqlite).ControlTypes.Count);
            }
            Assert.Empty(d.Seen);
        }

        [Fact]
        public void MissingOrBrokenFilesReturnFalse()
        {
            // Neither path built from missing exists. broken is a file with a .sqlite name that
            // holds plain text.
            string missing = Files.Temp("missing"), broken = Files.Temp("broken.sqlite");
            File.WriteAllText(broken, "this is not a database but a text file long enough to fill the first page of one");
            Dialogs d;
            using (d = new Dialogs())
            {
                // A message each.
                Assert.False((bool)Priv.Call(Util, "LoadDbSqLite_From_DbSdf", new KnxDataSet(), missing + ".sdf"));
                Assert.False((bool)Priv.Call(Util, "SqLiteDataFillFrom_SDF_To_SqLite", new KnxDataSet(), broken, false));
                // The folder named missing was never created, so no file can be made inside it.
                Assert.False((bool)Priv.Call(Util, "SqLite_CreateNewDB", Path.Combine(missing, "new.sqlite")));
                // Saving into a file that is not a project (here a new empty one) writes nothing.
                Assert.False((bool)Priv.Call(Util, "SqLiteDbSave", Project(), missing + ".sqlite"));
            }
            // Four calls fail but only three messages appear, because the failed save shows none.
            Assert.Equal(3, d.Seen.Count);
            // The failed load does not create the .sdf it looked for.
            Assert.False(File.Exists(missing + ".sdf"));
            // The .sqlite path holds no schema objects: the failed save created no tables in it.
            Assert.Equal(0L, Scalar(missing + ".sqlite", "SELECT count(*) FROM sqlite_master"));
        }
    }
}
