/*
 * Moves a KnxDataSet between database files: it loads the dataset from a SQLite file or from a SQL
 * Server Compact .sdf file, creates a new SQLite file from an embedded resource, and writes the
 * dataset's pending changes back to SQLite. Each load clears the dataset, then fills its tables
 * one at a time through the typed table adapters, pointing every adapter at one opened connection.
 * When asked, a load reaches each adapter's non-public Adapter property by reflection and turns
 * off AcceptChangesDuringFill, so loaded rows stay Added and a later Update inserts them. Most
 * failures are shown in a message box and turned into a false return value instead of being
 * thrown.
 */
using System;

using System.Data;
using System.Data.SqlServerCe;
using System.Data.SQLite;
using System.Data.Common;
using System.Windows.Forms;

using System.IO;

using ErgoiOS.KnxDataSetTableAdapters;

namespace Client
{
    /// <summary>
    /// Static helpers with no shared state; each method opens the connections it uses and hands
    /// data back only through the dataset passed in and the bool it returns.
    /// </summary>
    internal class Sqlite_Util
    {
        /// <summary>
        /// Fills every table of knxDataSet from the SQLite file in this order: DbProperties, Pages,
        /// Sounds, Logs, ControlTypes, CommObjects, GroupAddresses, CommObjects_GroupAddresses,
        /// Controls, Properties, Scenes. Returns false only when an exception reaches the outer
        /// catch. Errors in the ControlTypes supplement, the Controls fill and the
        /// orphaned-Properties delete are handled locally, so the method can still return true with
        /// those parts incomplete. When noAcceptChangesDuringFill is true, loaded rows keep the
        /// Added state instead of Unchanged.
        /// </summary>
        public static bool SqLiteDataFillFrom_SDF_To_SqLite(KnxDataSet knxDataSet, string dbfilename, bool noAcceptChangesDuringFill)
        {
            bool b = true;

            try
            {

                // Empties every table first, so rows from an earlier load are not mixed with rows
                // read from this file.
                knxDataSet.Clear();
                // As the .sdf open does: constraints off while filling, since Logs is filled before GroupAddresses.
                knxDataSet.EnforceConstraints = false;

                // The path is wrapped in double quotes so that a file name containing spaces or
                // semicolons is parsed as one Data Source value.
                SQLiteConnection sqliteConnection = new SQLiteConnection("Data Source =\"" + dbfilename + "\"");
                sqliteConnection.Open();


                using (DbPropertiesTableAdapter dbPropertiesTableAdapter = new ErgoiOS.KnxDataSetTableAdapters.DbPropertiesTableAdapter())
                {
                    dbPropertiesTableAdapter.Connection = sqliteConnection;
                    // AcceptChangesDuringFill
                    if (noAcceptChangesDuringFill)
                    {
                        // The generated table adapter does not expose its data adapter publicly,
                        // so reflection reads the non-public Adapter property and casts it to
                        // SQLiteDataAdapter. If the property is missing or has another type, the
                        // exception goes to the outer catch and the load returns false. With
                        // AcceptChangesDuringFill off, filled rows stay Added rather than becoming
                        // Unchanged, so an Update on another file inserts them.
                        SQLiteDataAdapter adapter = (SQLiteDataAdapter)(typeof(ErgoiOS.KnxDataSetTableAdapters.DbPropertiesTableAdapter).GetProperty("Adapter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance).GetValue(dbPropertiesTableAdapter, null));
                        adapter.AcceptChangesDuringFill = false;
                    }
                    dbPropertiesTableAdapter.Fill(knxDataSet.DbProperties);

                }
                using (PagesTableAdapter pagesTableAdapter = new ErgoiOS.KnxDataSetTableAdapters.PagesTableAdapter())
                {
                    pagesTableAdapter.Connection = sqliteConnection;

                    // AcceptChangesDuringFill
                    if (noAcceptChangesDuringFill)
                    {
                        // Same reflection step as for DbProperties, applied to the Pages adapter;
                        // the remaining tables repeat it with their own adapter type.
                        SQLiteDataAdapter adapter = (SQLiteDataAdapter)(typeof(ErgoiOS.KnxDataSetTableAdapters.PagesTableAdapter).GetProperty("Adapter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance).GetValue(pagesTableAdapter, null));
                        adapter.AcceptChangesDuringFill = false;
                    }
                    pagesTableAdapter.Fill(knxDataSet.Pages);

                }

                using (SoundsTableAdapter soundsAdapter = new ErgoiOS.KnxDataSetTableAdapters.SoundsTableAdapter())
                {
                    soundsAdapter.Connection = sqliteConnection;

                    // AcceptChangesDuringFill
                    if (noAcceptChangesDuringFill)
                    {
                        SQLiteDataAdapter adapter = (SQLiteDataAdapter)(typeof(ErgoiOS.KnxDataSetTableAdapters.SoundsTableAdapter).GetProperty("Adapter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance).GetValue(soundsAdapter, null));
                        adapter.AcceptChangesDuringFill = false;
                    }
                    soundsAdapter.Fill(knxDataSet.Sounds);

                }
                using (LogsTableAdapter logsAdapter = new ErgoiOS.KnxDataSetTableAdapters.LogsTableAdapter())
                {
                    logsAdapter.Connection = sqliteConnection;

                    // AcceptChangesDuringFill
                    if (noAcceptChangesDuringFill)
                    {
                        SQLiteDataAdapter adapter = (SQLiteDataAdapter)(typeof(ErgoiOS.KnxDataSetTableAdapters.LogsTableAdapter).GetProperty("Adapter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance).GetValue(logsAdapter, null));
                        adapter.AcceptChangesDuringFill = false;
                    }
                    logsAdapter.Fill(knxDataSet.Logs);


                }
                using (ControlTypesTableAdapter controlTypesAdapter = new ErgoiOS.KnxDataSetTableAdapters.ControlTypesTableAdapter())
                {
                    controlTypesAdapter.Connection = sqliteConnection;
                    // ControlTypes is filled without the AcceptChangesDuringFill switch, so these
                    // rows are Unchanged whatever the flag says. Only the rows appended below
                    // become Added.
                    controlTypesAdapter.Fill(knxDataSet.ControlTypes);
                    //
                    // Check if there are some missing ControlTypes in R 5.0.6 db:
                    // Those ControlTypes were removed with version 5.0.7 and previous versions:
                    //  --> task gruppo
                    //  --> cronotermostato villeroy boch
                    //  --> specchio
                    // --> not remove, for backward compatibility, for eventually reinsert old controltypes
                    try
                    {
                        // Reads the ControlTypes table of the .sdf file in the application folder
                        // into a separate dataset and appends any rows past the count already
                        // loaded from SQLite. The match is by position only, not by key: with 40
                        // SQLite rows and 43 .sdf rows, the .sdf rows at indexes 40, 41 and 42 are
                        // copied. With 43 or more SQLite rows the loop does not run.
                        KnxDataSet knxDataSet2 = new KnxDataSet();
                        knxDataSet2.Clear();
                        SqlCeConnection sqlCeConnection;

                        // Tries Knx.sdf first and otherwise opens knx.sdf. If Open throws, the
                        // catch below shows the message, the supplement is skipped, and the rest
                        // of the load still runs.
                        if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\Knx.sdf"))
                        {
                            sqlCeConnection = new SqlCeConnection("Data Source=" + System.Windows.Forms.Application.StartupPath + "\\Knx.sdf");
                            sqlCeConnection.Open();
                        }
                        else
                        {
                            sqlCeConnection = new SqlCeConnection("Data Source=" + System.Windows.Forms.Application.StartupPath + "\\knx.sdf");
                            sqlCeConnection.Open();
                        }
                        // This adapter comes from the Client namespace and reads through the SQL
                        // Server Compact connection, unlike the ErgoiOS adapters that use SQLite.
                        Client.KnxDataSetTableAdapters.ControlTypesTableAdapter controlTypesTableAdapter2 = new Client.KnxDataSetTableAdapters.ControlTypesTableAdapter();
                        controlTypesTableAdapter2.Connection = sqlCeConnection;



                        SQLiteConnection sqliteConnection2;
                        sqliteConnection2 = new SQLiteConnection("Data Source =\"" + dbfilename + "\"");
                        sqliteConnection2.Open();
                        controlTypesAdapter.Connection = sqliteConnection2;

                        controlTypesTableAdapter2.Fill(knxDataSet2.ControlTypes);

                        // Rows are read by index from knxDataSet2, so the order of the .sdf fill
                        // decides which control types count as extra.
                        for (int i = knxDataSet.ControlTypes.Rows.Count; i < knxDataSet2.ControlTypes.Rows.Count; i++)
                        {
                            // Copies ControlType, Name and, only when it is not null,
                            // DatapointType. A null DatapointType stays DBNull in the new row. The
                            // row is added as Added, so a later SqLiteDbSave inserts it into the
                            // SQLite file.
                            KnxDataSet.ControlTypesRow row = knxDataSet.ControlTypes.NewControlTypesRow();
                            row.ControlType = knxDataSet2.ControlTypes[i].ControlType;
                            row.Name = knxDataSet2.ControlTypes[i].Name;
                            if (!knxDataSet2.ControlTypes[i].IsDatapointTypeNull())
                            {
                                row.DatapointType = knxDataSet2.ControlTypes[i].DatapointType;
                            }
                            knxDataSet.ControlTypes.AddControlTypesRow(row);
                        }

                        knxDataSet2.Clear();
                        knxDataSet2 = null;

                        sqliteConnection2.Close();

                    }
                    catch (System.Exception exc)
                    {
                        // A failure here is only shown; the return value stays true and loading
                        // continues with CommObjects.
                        MessageBox.Show(exc.Message);
                    }

                }
                using (CommObjectsTableAdapter commObjectsAdapter = new ErgoiOS.KnxDataSetTableAdapters.CommObjectsTableAdapter())
                {
                    commObjectsAdapter.Connection = sqliteConnection;

                    // AcceptChangesDuringFill
                    if (noAcceptChangesDuringFill)
                    {
                        SQLiteDataAdapter adapter = (SQLiteDataAdapter)(typeof(ErgoiOS.KnxDataSetTableAdapters.CommObjectsTableAdapter).GetProperty("Adapter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance).GetValue(commObjectsAdapter, null));
                        adapter.AcceptChangesDuringFill = false;
                    }
                    commObjectsAdapter.Fill(knxDataSet.CommObjects);

                }
                using (GroupAddressesTableAdapter groupAddressesAdapter = new ErgoiOS.KnxDataSetTableAdapters.GroupAddressesTableAdapter())
                {
                    groupAddressesAdapter.Connection = sqliteConnection;

                    // AcceptChangesDuringFill
                    if (noAcceptChangesDuringFill)
                    {
                        SQLiteDataAdapter adapter = (SQLiteDataAdapter)(typeof(ErgoiOS.KnxDataSetTableAdapters.GroupAddressesTableAdapter).GetProperty("Adapter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance).GetValue(groupAddressesAdapter, null));
                        adapter.AcceptChangesDuringFill = false;
                    }
                    groupAddressesAdapter.Fill(knxDataSet.GroupAddresses);

                }
                using (CommObjects_GroupAddressesTableAdapter commObjectGroupAddressesAdapter = new ErgoiOS.KnxDataSetTableAdapters.CommObjects_GroupAddressesTableAdapter())
                {
                    commObjectGroupAddressesAdapter.Connection = sqliteConnection;

                    // AcceptChangesDuringFill
                    if (noAcceptChangesDuringFill)
                    {
                        SQLiteDataAdapter adapter = (SQLiteDataAdapter)(typeof(ErgoiOS.KnxDataSetTableAdapters.CommObjects_GroupAddressesTableAdapter).GetProperty("Adapter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance).GetValue(commObjectGroupAddressesAdapter, null));
                        adapter.AcceptChangesDuringFill = false;
                    }
                    commObjectGroupAddressesAdapter.Fill(knxDataSet.CommObjects_GroupAddresses);
                    

                }
                using (ControlsTableAdapter controlsAdapter = new ErgoiOS.KnxDataSetTableAdapters.ControlsTableAdapter())
                {
                    // Any error while filling Controls is swallowed without a message. The
                    // Controls table can then be empty or partial while the method still returns
                    // true.
                    try
                    {
                        controlsAdapter.Connection = sqliteConnection;

                        // AcceptChangesDuringFill
                        if (noAcceptChangesDuringFill)
                        {
                            SQLiteDataAdapter adapter = (SQLiteDataAdapter)(typeof(ErgoiOS.KnxDataSetTableAdapters.ControlsTableAdapter).GetProperty("Adapter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance).GetValue(controlsAdapter, null));
                            adapter.AcceptChangesDuringFill = false;
                        }
                        controlsAdapter.Fill(knxDataSet.Controls);

                    }
                    catch (System.Exception exc) { }
                }

                // clean broken properties
                try
                {
                    // cerca le proprietà che referenzino un controllo Null
                    SQLiteCommand cmd = new SQLiteCommand();
                    // Before Properties is loaded, deletes from the SQLite file every Properties
                    // row whose Control has no matching Controls row; the LEFT JOIN gives a null
                    // Controls.Control for those rows. Example: a property pointing at control 99
                    // when no control 99 exists is removed. The load itself changes the file on
                    // disk. Because this runs before the fill, orphaned properties never reach the
                    // dataset. Errors are ignored.
                    cmd.Connection = sqliteConnection;
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = "delete FROM Properties WHERE Property IN (select Property FROM Properties LEFT JOIN Controls ON Properties.Control=Controls.Control WHERE Controls.Control Is Null)";
                    cmd.ExecuteNonQuery();

                }
                catch (System.Exception exc) { }


                using (PropertiesTableAdapter propertiesAdapter = new ErgoiOS.KnxDataSetTableAdapters.PropertiesTableAdapter())
                {
                    propertiesAdapter.Connection = sqliteConnection;

                    // AcceptChangesDuringFill
                    if (noAcceptChangesDuringFill)
                    {
                        SQLiteDataAdapter adapter = (SQLiteDataAdapter)(typeof(ErgoiOS.KnxDataSetTableAdapters.PropertiesTableAdapter).GetProperty("Adapter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance).GetValue(propertiesAdapter, null));
                        adapter.AcceptChangesDuringFill = false;
                    }
                    propertiesAdapter.Fill(knxDataSet.Properties);

                }
                using (ScenesTableAdapter scenesAdapter = new ErgoiOS.KnxDataSetTableAdapters.ScenesTableAdapter())
                {
                    scenesAdapter.Connection = sqliteConnection;

                    // AcceptChangesDuringFill
                    if (noAcceptChangesDuringFill)
                    {
                        SQLiteDataAdapter adapter = (SQLiteDataAdapter)(typeof(ErgoiOS.KnxDataSetTableAdapters.ScenesTableAdapter).GetProperty("Adapter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance).GetValue(scenesAdapter, null));
                        adapter.AcceptChangesDuringFill = false;
                    }
                    scenesAdapter.Fill(knxDataSet.Scenes);
                }

                sqliteConnection.Close();

            }
            catch (System.Exception ex)
            {
                // Any exception from opening the file or from an unguarded fill ends up here.
                // Tables filled before the failure stay in the dataset, and EnforceConstraints is
                // left false.
                b = false;
                MessageBox.Show(ex.Message);
            }


            return b;


        }
        /// <summary>
        /// Writes the embedded Knx resource to dbfilename byte for byte. FileMode.Create replaces
        /// an existing file and truncates it. Returns false only when opening the file throws
        /// IOException or UnauthorizedAccessException. An error while writing is shown but still
        /// returns true. Other exception types reach the caller.
        /// </summary>
        public static bool SqLite_CreateNewDB(string dbfilename)
        {
            bool b = true;

            try
            {
                using (System.IO.FileStream stream = new System.IO.FileStream(
                    dbfilename,
                    System.IO.FileMode.Create))
                {
                    System.IO.BinaryWriter writer = null;

                    try
                    {
                        writer = new System.IO.BinaryWriter(stream);
                        // The new file is an exact copy of these resource bytes; nothing is
                        // generated or changed here.
                        byte[] knx = Properties.Resources.Knx;

                        for (int i = 0;
                            i < knx.Length; i++)
                        {
                            writer.Write(knx[i]);
                        }

                        writer.Flush();
                        // Closing the writer also closes the underlying stream. Setting the writer
                        // to null tells the finally block it has already been closed. The finally
                        // block only flushes and closes when an exception interrupted the write,
                        // and the using block then disposes the stream, which is allowed on an
                        // already-closed stream.
                        writer.Close();
                        writer = null;
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        if (writer != null)
                        {
                            writer.Flush();
                            writer.Close();
                            writer = null;
                        }
                    }
                }
            }
            catch (System.IO.IOException exc)
            {
                MessageBox.Show(exc.Message);
                b = false;
            }
            catch (System.UnauthorizedAccessException exc)
            {
                MessageBox.Show(exc.Message);
                b = false;
            }

            return b;
        }
        /// <summary>
        /// Writes the dataset's pending inserts, updates and deletes to the SQLite file in this
        /// order: DbProperties, Pages, Scenes, Sounds, Logs, ControlTypes, CommObjects,
        /// GroupAddresses, CommObjects_GroupAddresses, Controls, Properties. An exception during
        /// the updates rolls everything back and returns false without a message. An exception from
        /// opening the connection is thrown before the try and reaches the caller. VACUUM runs
        /// whether the transaction committed or rolled back.
        /// </summary>
        public static bool SqLiteDbSave(KnxDataSet knxDataSet, string dbfilename)
        {
            bool cmdExecuted = true;

            SQLiteConnection sqliteConnection = new SQLiteConnection("Data Source =\"" + dbfilename + "\"");
            sqliteConnection.Open();
            // A SQLite transaction covers the whole connection, so the statements every adapter
            // sends on it are committed or rolled back together.
            using (DbTransaction transaction = sqliteConnection.BeginTransaction())
            {
                try
                {
                    using (DbPropertiesTableAdapter dbPropertiesAdapter = new ErgoiOS.KnxDataSetTableAdapters.DbPropertiesTableAdapter())
                    {
                        dbPropertiesAdapter.Connection = sqliteConnection;
                        dbPropertiesAdapter.Update(knxDataSet.DbProperties);
                    }
                    using (PagesTableAdapter pagesTableAdapter = new ErgoiOS.KnxDataSetTableAdapters.PagesTableAdapter())
                    {
                        pagesTableAdapter.Connection = sqliteConnection;
                        pagesTableAdapter.Update(knxDataSet.Pages);
                    }

                    using (ScenesTableAdapter scenesAdapter = new ErgoiOS.KnxDataSetTableAdapters.ScenesTableAdapter())
                    {
                        scenesAdapter.Connection = sqliteConnection;
                        scenesAdapter.Update(knxDataSet.Scenes);
                    }

                    using (SoundsTableAdapter soundsAdapter = new ErgoiOS.KnxDataSetTableAdapters.SoundsTableAdapter())
                    {
                        soundsAdapter.Connection = sqliteConnection;
                        soundsAdapter.Update(knxDataSet.Sounds);
                    }
                    using (LogsTableAdapter logsAdapter = new ErgoiOS.KnxDataSetTableAdapters.LogsTableAdapter())
                    {
                        logsAdapter.Connection = sqliteConnection;
                        logsAdapter.Update(knxDataSet.Logs);
                    }
                    using (ControlTypesTableAdapter controlTypesAdapter = new ErgoiOS.KnxDataSetTableAdapters.ControlTypesTableAdapter())
                    {
                        controlTypesAdapter.Connection = sqliteConnection;
                        controlTypesAdapter.Update(knxDataSet.ControlTypes);
                    }

                    using (CommObjectsTableAdapter commObjectsAdapter = new ErgoiOS.KnxDataSetTableAdapters.CommObjectsTableAdapter())
                    {
                        commObjectsAdapter.Connection = sqliteConnection;
                        commObjectsAdapter.Update(knxDataSet.CommObjects);
                    }

                    using (GroupAddressesTableAdapter groupAddresesAdapter = new ErgoiOS.KnxDataSetTableAdapters.GroupAddressesTableAdapter())
                    {
                        groupAddresesAdapter.Connection = sqliteConnection;
                        groupAddresesAdapter.Update(knxDataSet.GroupAddresses);
                    }
                    using (CommObjects_GroupAddressesTableAdapter commObjectsGroupAddressesAdapter = new ErgoiOS.KnxDataSetTableAdapters.CommObjects_GroupAddressesTableAdapter())
                    {
                        commObjectsGroupAddressesAdapter.Connection = sqliteConnection;

                        // clear double rows from CommOBject_GroupAddresses (merge problem on upgrade, created double masters'related rows)
                        // --> bug fix at versions 5.0.6, 5.0.7
                        for (int i = knxDataSet.CommObjects_GroupAddresses.Rows.Count - 1; i >= 0; i--)
                        {
                            try
                            {
                                // Reading fields of a row already marked Deleted throws. The outer
                                // catch skips such rows, so each visit to a row deleted earlier in
                                // the loop does nothing.
                                int commObject = ((KnxDataSet.CommObjects_GroupAddressesRow)knxDataSet.CommObjects_GroupAddresses.Rows[i]).CommObject;
                                int groupAddress = ((KnxDataSet.CommObjects_GroupAddressesRow)knxDataSet.CommObjects_GroupAddresses.Rows[i]).GroupAddress;
                                KnxDataSet.CommObjects_GroupAddressesRow[] commObject_GroupAddressSelectedRow = GetCommObjectsGroupAddresRows(knxDataSet, commObject, groupAddress);
                                try
                                {
                                    if (commObject_GroupAddressSelectedRow.Length > 1)
                                    {
                                        commObject_GroupAddressSelectedRow[0].Delete();
                                    }
                                }
                                catch (System.Exception exc)
                                {
                                }
                            }
                            catch (System.Exception exc)
                            {
                            }

                        }

                        // Deleted rows that had been loaded as Unchanged become DELETE statements
                        // in the file. Deleted rows that were Added disappear without any SQL.
                        commObjectsGroupAddressesAdapter.Update(knxDataSet.CommObjects_GroupAddresses);
                    }

                    using (ControlsTableAdapter controlsAdapter = new ErgoiOS.KnxDataSetTableAdapters.ControlsTableAdapter())
                    {
                        controlsAdapter.Connection = sqliteConnection;
                        controlsAdapter.Update(knxDataSet.Controls);
                    }

                    using (PropertiesTableAdapter propertiesAdapter = new ErgoiOS.KnxDataSetTableAdapters.PropertiesTableAdapter())
                    {
                        propertiesAdapter.Connection = sqliteConnection;
                        propertiesAdapter.Update(knxDataSet.Properties);
                    }

                    // Commit runs only after all tables have been updated, so the file receives
                    // either every change or none.
                    transaction.Commit();
                }
                catch (System.Exception exc)
                {

                    // Rollback undoes every statement sent in this transaction; failure is
                    // reported only through the false return value.
                    transaction.Rollback();
                    cmdExecuted = false;
                }
            }

            try
            {
                // VACUUM
                using (SQLiteCommand cmd = sqliteConnection.CreateCommand())
                {
                    // VACUUM runs after the transaction has ended because SQLite does not allow it
                    // inside an open transaction. It rebuilds the file and reclaims the space left
                    // by deleted rows. A failure is shown but does not change the result.
                    cmd.CommandText = "vacuum;";
                    cmd.ExecuteNonQuery();
                }
            }
            catch (System.Exception exc)
            {
                MessageBox.Show(exc.Message);
            }

            sqliteConnection.Close();

            return cmdExecuted;
        }
        /// <summary>
        /// Fills knxDataSet from a SQL Server Compact file through the Client adapters in this
        /// order: DbProperties, Pages, ControlTypes, CommObjects, Controls, Properties,
        /// GroupAddresses, CommObjects_GroupAddresses, Logs, Scenes, Sounds.
        /// AcceptChangesDuringFill is always turned off, except for ControlTypes, so those rows
        /// stay Added and a SqLiteDbSave on another file inserts them. EnforceConstraints is not
        /// touched, so the fills run under whatever setting the dataset already has. Returns false
        /// and shows the message when any step throws.
        /// </summary>
        public static bool LoadDbSqLite_From_DbSdf(KnxDataSet knxDataSet, string dbSdfName)
        {
            bool b = true;

            try
            {
                    SqlCeConnection sqlCeConnection = new SqlCeConnection("Data Source=" + dbSdfName);
                    sqlCeConnection.Open();

                    KnxDataSetTableAdapters.DbPropertiesTableAdapter dbPropertiesAdapter = new KnxDataSetTableAdapters.DbPropertiesTableAdapter();
                    dbPropertiesAdapter.Connection = sqlCeConnection;

                    KnxDataSetTableAdapters.ControlTypesTableAdapter controlTypesAdapter = new KnxDataSetTableAdapters.ControlTypesTableAdapter();
                    controlTypesAdapter.Connection = sqlCeConnection;


                    KnxDataSetTableAdapters.PagesTableAdapter pagesAdapter = new KnxDataSetTableAdapters.PagesTableAdapter();
                    pagesAdapter.Connection = sqlCeConnection;

                    KnxDataSetTableAdapters.CommObjectsTableAdapter commObjectsAdapter = new KnxDataSetTableAdapters.CommObjectsTableAdapter();
                    commObjectsAdapter.Connection = sqlCeConnection;

                    KnxDataSetTableAdapters.ControlsTableAdapter controlsAdapter = new KnxDataSetTableAdapters.ControlsTableAdapter();
                    controlsAdapter.Connection = sqlCeConnection;

                    KnxDataSetTableAdapters.PropertiesTableAdapter propertiesAdapter = new KnxDataSetTableAdapters.PropertiesTableAdapter();
                    propertiesAdapter.Connection = sqlCeConnection;

                    KnxDataSetTableAdapters.GroupAddressesTableAdapter groupAddressesAdapter = new KnxDataSetTableAdapters.GroupAddressesTableAdapter();
                    groupAddressesAdapter.Connection = sqlCeConnection;

                    KnxDataSetTableAdapters.CommObjects_GroupAddressesTableAdapter commObjectsGroupAddressesAdapter = new KnxDataSetTableAdapters.CommObjects_GroupAddressesTableAdapter();
                    commObjectsGroupAddressesAdapter.Connection = sqlCeConnection;

                    KnxDataSetTableAdapters.LogsTableAdapter logsAdapter = new KnxDataSetTableAdapters.LogsTableAdapter();
                    logsAdapter.Connection = sqlCeConnection;

                    KnxDataSetTableAdapters.ScenesTableAdapter scenesAdapter = new KnxDataSetTableAdapters.ScenesTableAdapter();
                    scenesAdapter.Connection = sqlCeConnection;

                    KnxDataSetTableAdapters.SoundsTableAdapter soundsAdapter = new KnxDataSetTableAdapters.SoundsTableAdapter();
                    soundsAdapter.Connection = sqlCeConnection;



                    // Clear db and controltypes;

                    knxDataSet.Clear();

                    // Loading of datatables:
                    System.Reflection.PropertyInfo fieldOfDbPropertiesAdapter = typeof(KnxDataSetTableAdapters.DbPropertiesTableAdapter).GetProperty("Adapter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance);
                    // Same reflection access as in the SQLite load, but the data adapter is cast
                    // to SqlCeDataAdapter because these adapters are bound to SQL Server Compact.
                    SqlCeDataAdapter adapterDbProperties = (SqlCeDataAdapter)fieldOfDbPropertiesAdapter.GetValue(dbPropertiesAdapter, null);
                    adapterDbProperties.AcceptChangesDuringFill = false;
                    dbPropertiesAdapter.Fill(knxDataSet.DbProperties);
                    //
                    System.Reflection.PropertyInfo fieldOfPagesAdapter = typeof(KnxDataSetTableAdapters.PagesTableAdapter).GetProperty("Adapter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance);
                    SqlCeDataAdapter adapterPages = (SqlCeDataAdapter)fieldOfPagesAdapter.GetValue(pagesAdapter, null);
                    adapterPages.AcceptChangesDuringFill = false;
                    pagesAdapter.Fill(knxDataSet.Pages);

                    // ControlTypes keeps the default AcceptChangesDuringFill, so its rows are
                    // Unchanged and a later Update does not insert them.
                    controlTypesAdapter.Fill(knxDataSet.ControlTypes);

                    System.Reflection.PropertyInfo fieldOfCommObjectsAdapter = typeof(KnxDataSetTableAdapters.CommObjectsTableAdapter).GetProperty("Adapter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance);
                    SqlCeDataAdapter adapterCommObjects = (SqlCeDataAdapter)fieldOfCommObjectsAdapter.GetValue(commObjectsAdapter, null);
                    adapterCommObjects.AcceptChangesDuringFill = false;
                    commObjectsAdapter.Fill(knxDataSet.CommObjects);

                    System.Reflection.PropertyInfo fieldOfControlsAdapter = typeof(KnxDataSetTableAdapters.ControlsTableAdapter).GetProperty("Adapter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance);
                    SqlCeDataAdapter adapterControls = (SqlCeDataAdapter)fieldOfControlsAdapter.GetValue(controlsAdapter, null);
                    adapterControls.AcceptChangesDuringFill = false;
                    controlsAdapter.Fill(knxDataSet.Controls);

                    System.Reflection.PropertyInfo fieldOfPropertiesAdapter = typeof(KnxDataSetTableAdapters.PropertiesTableAdapter).GetProperty("Adapter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance);
                    SqlCeDataAdapter adapterProperties = (SqlCeDataAdapter)fieldOfPropertiesAdapter.GetValue(propertiesAdapter, null);
                    adapterProperties.AcceptChangesDuringFill = false;
                    propertiesAdapter.Fill(knxDataSet.Properties);

                    System.Reflection.PropertyInfo fieldOfGroupAddressesAdapter = typeof(KnxDataSetTableAdapters.GroupAddressesTableAdapter).GetProperty("Adapter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance);
                    SqlCeDataAdapter adapterGroupAddresses = (SqlCeDataAdapter)fieldOfGroupAddressesAdapter.GetValue(groupAddressesAdapter, null);
                    adapterGroupAddresses.AcceptChangesDuringFill = false;
                    groupAddressesAdapter.Fill(knxDataSet.GroupAddresses);

                    System.Reflection.PropertyInfo fieldOfCommObjectsGroupAddressesAdapter = typeof(KnxDataSetTableAdapters.CommObjects_GroupAddressesTableAdapter).GetProperty("Adapter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance);
                    SqlCeDataAdapter adapterCommObjectsGroupAddresses = (SqlCeDataAdapter)fieldOfCommObjectsGroupAddressesAdapter.GetValue(commObjectsGroupAddressesAdapter, null);
                    adapterCommObjectsGroupAddresses.AcceptChangesDuringFill = false;
                    commObjectsGroupAddressesAdapter.Fill(knxDataSet.CommObjects_GroupAddresses);

                    System.Reflection.PropertyInfo fieldOfLogsAdapter = typeof(KnxDataSetTableAdapters.LogsTableAdapter).GetProperty("Adapter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance);
                    SqlCeDataAdapter adapterLogs = (SqlCeDataAdapter)fieldOfLogsAdapter.GetValue(logsAdapter, null);
                    adapterLogs.AcceptChangesDuringFill = false;
                    logsAdapter.Fill(knxDataSet.Logs);

                    System.Reflection.PropertyInfo fieldOfScenesAdapter = typeof(KnxDataSetTableAdapters.ScenesTableAdapter).GetProperty("Adapter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance);
                    SqlCeDataAdapter adapterScenes = (SqlCeDataAdapter)fieldOfScenesAdapter.GetValue(scenesAdapter, null);
                    adapterScenes.AcceptChangesDuringFill = false;
                    scenesAdapter.Fill(knxDataSet.Scenes);

                    System.Reflection.PropertyInfo fieldOfSoundsAdapter = typeof(KnxDataSetTableAdapters.SoundsTableAdapter).GetProperty("Adapter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance);
                    SqlCeDataAdapter adapterSounds = (SqlCeDataAdapter)fieldOfSoundsAdapter.GetValue(soundsAdapter, null);
                    adapterSounds.AcceptChangesDuringFill = false;
                    soundsAdapter.Fill(knxDataSet.Sounds);

                    sqlCeConnection.Close();

            }
            catch (System.Exception exc)
            {
                // Tables filled before the failing step remain in the dataset.
                b = false;
                MessageBox.Show(exc.Message);
            }

            return b;

        }
        /// <summary>
        /// Returns the current CommObjects_GroupAddresses rows with the given CommObject and
        /// GroupAddress by building a DataTable.Select filter; commObject 12 and groupAddress 4
        /// give "CommObject=12 AND GroupAddress=4". Both values are ints, so the filter needs no
        /// quoting. Select skips rows marked Deleted and returns an empty array when nothing
        /// matches. SqLiteDbSave relies on this to count duplicate link rows.
        /// </summary>
        public static KnxDataSet.CommObjects_GroupAddressesRow[] GetCommObjectsGroupAddresRows(KnxDataSet knxDataSet, int commObject, int groupAddress)
        {
            return (KnxDataSet.CommObjects_GroupAddressesRow[])knxDataSet.CommObjects_GroupAddresses.Select("CommObject=" + commObject.ToString() + " AND GroupAddress=" + groupAddress.ToString());
        }
    }
}
