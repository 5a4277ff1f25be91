/*
 * Builds a fresh SQL Server Compact project database and provides static helpers that turn stored
 * text and bytes back into WinForms values. CreateDb deletes any file at the given path and
 * creates the database. On one connection and one reused command it defines eleven tables, then
 * seeds ControlTypes with 78 fixed rows. GetImage builds on GetResource to read files embedded
 * under the Client.Resources prefix. The parse helpers read the text forms of colors, border
 * codes, padding and sizes, and the byte-array helpers convert images and icons to and from bytes
 * for binary columns.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MinoNex;
using System.Reflection;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Data.SQLite;
using System.Linq.Expressions;
using System.Data.SqlServerCe;

namespace Client
{
    public partial class KnxProject : Form
    {
   
        /// <summary>
        /// Creates the database at DbName from scratch, replacing any existing file. All work runs
        /// without a transaction, so if a step throws, the tables and rows made before it stay in
        /// the file. The method returns nothing and rethrows nothing, so callers cannot tell
        /// success from failure.
        /// </summary>
        static private void CreateDb(String DbName)
        {
            try
            {
                // Deleting first is required because CreateDatabase fails when the target file
                // already exists. A locked or read-only file makes Delete throw, which goes
                // straight to the catch, so no database is built.
                if (File.Exists(DbName))
                {
                    File.Delete(DbName);
                }

                // The engine only creates the empty database file. Tables are added through the
                // separate connection opened below, which needs that file to exist.
                SqlCeEngine engine = new SqlCeEngine("Data Source=" + DbName);
                engine.CreateDatabase();

                
                SqlCeConnection conn = new SqlCeConnection("Data Source=" + DbName);
                conn.Open();
                // One command object is reused for every statement by swapping CommandText, so
                // each ExecuteNonQuery must finish before the next text is set.
                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Connection = conn;
                cmd.CommandType = CommandType.Text;

                // No FOREIGN KEY constraints are declared in any of these tables. Columns such as
                // Controls.ControlType or Controls.Page link to other tables only by matching int
                // values, so the database itself does not stop dangling references or deletes that
                // orphan rows.
                cmd.CommandText = "CREATE TABLE ControlTypes(ControlType int PRIMARY KEY, Name nvarchar(255) UNIQUE NOT NULL, DatapointType int)";
                cmd.ExecuteNonQuery();

                // Columns of type image hold raw binary data. Byte arrays such as those returned
                // by Image2ByteArray or Icon2ByteArray fit them.
                cmd.CommandText = "CREATE TABLE Pages(Page int PRIMARY KEY, Name nvarchar(255) UNIQUE NOT NULL, BackgroundImage image, BackgroundColor int)";
                cmd.ExecuteNonQuery();

                // DatapointType is NOT NULL here but nullable in ControlTypes, so every
                // communication object must carry one.
                cmd.CommandText = "CREATE TABLE CommObjects(CommObject int PRIMARY KEY, Name nvarchar(255) UNIQUE NOT NULL, DatapointType int NOT NULL, ReadWriteType int)";
                cmd.ExecuteNonQuery();

                // Position and size are stored as four required ints. CommObject is the only
                // nullable reference, so a control may exist without a communication object.
                cmd.CommandText = "CREATE TABLE Controls(Control int PRIMARY KEY, Name nvarchar(255) UNIQUE NOT NULL, ControlType int NOT NULL, Page int NOT NULL, X int NOT NULL, Y int NOT NULL, Height int NOT NULL, Width int NOT NULL, CommObject int)";
                cmd.ExecuteNonQuery();

                // Two uniqueness rules apply at once: the Name must be unique, and so must the
                // three-part number (GroupNum, IntermediateGroupNum, AddressNum). For example, two
                // rows both numbered 1, 2, 3 are rejected even if their names differ. Value is
                // kept as text and not as a typed number.
                cmd.CommandText = "CREATE TABLE GroupAddresses(GroupAddress int PRIMARY KEY, Name nvarchar(255) NOT NULL UNIQUE, GroupNum int NOT NULL, GroupName nvarchar(255), IntermediateGroupNum int NOT NULL, IntermediateGroupName nvarchar(255), AddressNum int NOT NULL, DatapointType int NOT NULL, DataFormat nvarchar(255) NOT NULL, Value nvarchar(255), TimeStamp datetime, Priority nvarchar(255), LinkAddresses nvarchar(255), UNIQUE(GroupNum, IntermediateGroupNum, AddressNum))";
                cmd.ExecuteNonQuery();

                // Join table that lets one communication object link to many group addresses and
                // the reverse. UNIQUE(CommObject, GroupAddress) stops the same pair from being
                // linked twice. Xmit is a nullable bit stored per link.
                cmd.CommandText = "CREATE TABLE CommObjects_GroupAddresses(CommObject_GroupAddress int PRIMARY KEY, CommObject int NOT NULL, GroupAddress int NOT NULL, Xmit bit, UNIQUE(CommObject, GroupAddress))";
                cmd.ExecuteNonQuery();
                
                // Holds name/value properties per control, with each value stored as text and
                // tagged by the DataType string. UNIQUE(Control, Name) allows at most one property
                // of a given name per control.
                cmd.CommandText = "CREATE TABLE Properties(Property int PRIMARY KEY, Control int NOT NULL, Name nvarchar(255) NOT NULL, DataType nvarchar(255) NOT NULL, Value nvarchar(255), Image image, UNIQUE(Control, Name))";
                cmd.ExecuteNonQuery();


                // Log rows require a group address, a timestamp and a text value. There is no
                // uniqueness rule beyond the key, so repeated values at the same time are allowed.
                cmd.CommandText = "CREATE TABLE Logs(Log int PRIMARY KEY, GroupAddress int NOT NULL, Timestamp datetime NOT NULL, Value nvarchar(255) NOT NULL)";
                cmd.ExecuteNonQuery();

                // A scene row ties a control to a group address with a value and a delay in whole
                // seconds. Several rows may share the same control.
                cmd.CommandText = "CREATE TABLE Scenes(Scene int PRIMARY KEY, Control int NOT NULL, GroupAddress int NOT NULL, Value nvarchar(255) NOT NULL, DelayInSec int NOT NULL)";
                cmd.ExecuteNonQuery();
                                
                cmd.CommandText = "CREATE TABLE Sounds(Sound int PRIMARY KEY, Name nvarchar(255) NOT NULL, Data image, UNIQUE(Sound, Name))";
                cmd.ExecuteNonQuery();

                // Database-wide settings, keyed by a unique Name and stored the same way as
                // Properties but without a control.
                cmd.CommandText = "CREATE TABLE DbProperties(DbProperty int PRIMARY KEY, Name nvarchar(255) UNIQUE NOT NULL, DataType nvarchar(255) NOT NULL, Value nvarchar(255), Image image)";
                cmd.ExecuteNonQuery();


                // Insert data
                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name) VALUES (1, 'KnxLink')";
                // ControlType ids are written as consecutive literals from 1 to 78 because the key
                // is a plain int with no identity. A new type needs an unused id and an unused
                // name; otherwise a constraint violation aborts the rest of the seeding and the
                // catch reports the whole creation as failed.
                cmd.ExecuteNonQuery();
                
                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name) VALUES (2, 'KnxLabel')";
                cmd.ExecuteNonQuery();
                
                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name) VALUES (3, 'KnxGraph')";
                cmd.ExecuteNonQuery();
                
                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name) VALUES (4, 'KnxExit')";
                cmd.ExecuteNonQuery();

                // Rows that list DatapointType store it, while rows that omit it, like ids 1 to 4,
                // leave the column NULL, because that column has neither NOT NULL nor a default.
                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (5, 'KnxDataSwitch_1005', 1)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (6, 'KnxDataSwitch_1007', 1)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (7, 'KnxDataSwitch', 1)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (8, 'KnxDataSlider', 5)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name) VALUES (9, 'DigitalClockCtrl')";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name) VALUES (10, 'KnxVideoStream')";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name) VALUES (11, 'KnxScene')";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name) VALUES (12, 'KnxDateTime')";
                cmd.ExecuteNonQuery();

                
                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (13, 'KnxThermometer',9)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name) VALUES (14, 'KnxSetup')";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name) VALUES (15, 'KnxCommand')";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name) VALUES (16, 'KnxDataGeneric')";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name) VALUES (17, 'KnxDataNumeric')";
                cmd.ExecuteNonQuery();

               
                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (18, 'KnxThermostat', 9)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (19, 'KnxDataSlider_5001', 5)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (20, 'KnxDataSlider_5003', 5)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (21, 'KnxDataSlider_5004', 5)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (22, 'KnxDataSlider_5010', 5)";
                cmd.ExecuteNonQuery();
                
                
              
                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (23, 'KnxThermostatExt', 9)";
                cmd.ExecuteNonQuery();


                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (24, 'KnxDate',11)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (25, 'KnxTime',10)";
                cmd.ExecuteNonQuery();


                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name) VALUES (26, 'KnxCounter')";
                cmd.ExecuteNonQuery();


                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (27, 'KnxCounter_7001',7)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (28, 'KnxCounter_12001',12)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (29, 'KnxDataUpDown_3007',3)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (30, 'KnxDataUpDown_3008',3)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (31, 'KnxDataSwitch_3007',3)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (32, 'KnxDataSwitch_3008',3)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (33, 'KnxScenesSelect_5010',5)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (34, 'KnxValueVolt_9020',9)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (35, 'KnxValueCurr_9021',9)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (36, 'KnxString_16000',16)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (37, 'KnxValueLux_9004',9)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (38, 'KnxValueWsp_9005',9)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (39, 'KnxValuePres_9006',9)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name) VALUES (40, 'KnxSerialTransmit')";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name) VALUES (41, 'Key2ndFunction')";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name) VALUES (42, 'KnxScenesSave')";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (43, 'KnxDataLabel_DPT5', 5)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name) VALUES (44, 'AudioSetting')";
                cmd.ExecuteNonQuery();


                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (45, 'KnxCounter_14',14)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (46, 'KnxValueGeneric_9',9)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (47, 'KnxHVProgressBar',9)";
                cmd.ExecuteNonQuery();
                                                                                                
                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (48, 'KnxShutter', 1)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name) VALUES (49, 'KeyRecorder')";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name) VALUES (50, 'KeyPlayer')";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (51, 'KnxCronoThermostat', 9)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (52, 'KnxThreeState', 1)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (53, 'KnxSetPoint', 9)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (54, 'KnxDataDimmer_9', 9)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (55, 'KnxDataDimmer_5001', 5)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (56, 'KnxDataDimmer_5003', 5)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (57, 'KnxDataDimmer_5004', 5)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (58, 'KnxDataDimmer_5010', 5)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name) VALUES (59, 'PhotoContainer')";
                cmd.ExecuteNonQuery();


                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (60, 'KnxValuePower_9024',9)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (61, 'KnxShowValuePower_9024',9)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (62, 'KnxShowCounter_14',14)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (63, 'KnxSetPoint_14',14)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (64, 'Alarm',1)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (65, 'Bulb',1)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (66, 'Socket',1)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (67, 'Spot',1)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (68, 'Chandelier',1)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (69, 'ShutterUp',1)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (70, 'ShutterDown',1)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (71, 'Stop',1)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (72, 'Increase',3)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (73, 'Decrease',3)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name) VALUES(74, 'ShiftLeft')";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name) VALUES(75, 'ShiftRight')";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name) VALUES (76, 'Home')";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (77, 'Inc_KnxSetPoint',9)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "INSERT INTO ControlTypes (ControlType, Name, DatapointType) VALUES (78, 'Dec_KnxSetPoint',9)";
                cmd.ExecuteNonQuery();

                // Close runs only on the success path. An exception skips it and jumps to the
                // catch.
                conn.Close();

            }
            catch (Exception ex)
            {
                // Failures in deleting, creating, defining tables and inserting all end here. The
                // exception details are dropped and only a looked-up message is shown.
                MessageBox.Show(GetStringResource("Mesg_Err_DbCreation", "Db Creation Failure"));
            }
            
        }
                
        /// <summary>
        /// Returns the embedded resource whose manifest name is "Client.Resources." followed by
        /// resourceName, so GetResource("a.txt") looks for "Client.Resources.a.txt".
        /// GetManifestResourceStream returns null for a name that does not exist, and any exception
        /// also gives null, so callers must check for null. The caller owns the returned stream.
        /// </summary>
        public static Stream GetResource(string resourceName)
        {
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();

                return assembly.GetManifestResourceStream("Client.Resources." + resourceName);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Adds the "Images." folder prefix, so GetImage("x.png") reads
        /// "Client.Resources.Images.x.png". Any exception during loading, including one caused by a
        /// missing resource, makes it return null instead of throwing.
        /// </summary>
        public static Image GetImage(string resouceName)
        {
            try
            {
                return Image.FromStream(GetResource("Images." + resouceName));
                
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads a color from text that is either hexadecimal ARGB or a color name, ignoring
        /// anything from the first semicolon on. Null input throws NullReferenceException at
        /// IndexOf.
        /// </summary>
        public static Color ColorParse(String ColorDescription)
        {
            int hexColor;
            int semicolonPos = -1;
            if ((semicolonPos = ColorDescription.IndexOf(";")) >= 0)
            {
                ColorDescription = ColorDescription.Substring(0, semicolonPos);
            }
            // HexNumber accepts plain hex digits only, so a "#" or "0x" prefix fails here and
            // falls through to FromName. More than eight digits overflows Int32 and also falls
            // through. The value is read as full ARGB with alpha in the top byte. For example,
            // "FF0000FF;x" becomes "FF0000FF", which is 0xFF0000FF and gives opaque blue, while
            // the six-digit "FF0000" has alpha 0 and so gives a fully transparent color.
            if (Int32.TryParse(ColorDescription, NumberStyles.HexNumber, null, out hexColor))
            {
                return Color.FromArgb(hexColor);
            }
            else
            {
                // Used for names such as "Red". Any text that is not valid hex lands here,
                // including a malformed value.
                return Color.FromName(ColorDescription);
            }
        }
 
        /// <summary>
        /// Maps the stored code to a BorderStyle: 1 is FixedSingle, 2 is Fixed3D, and 0 or any
        /// other value, negative numbers included, falls back to None.
        /// </summary>
        public static BorderStyle BorderStyleParse(int BorderStyleType)
        {
            switch (BorderStyleType)
            {
                case 0:
                    return BorderStyle.None;
                case 1:
                    return BorderStyle.FixedSingle;
                case 2:
                    return BorderStyle.Fixed3D;
            }
            return BorderStyle.None;
        }

        /// <summary>
        /// Encodes the image as PNG whatever its source format, so the bytes read back later always
        /// decode as PNG. Null input gives null, which fits the nullable image columns.
        /// </summary>
        private static byte[] Image2ByteArray(System.Drawing.Image image)
        {
            if (image == null) return null;

            MemoryStream stream = new MemoryStream();
            image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            return stream.ToArray();
        }
   
        /// <summary>
        /// Inverse of Image2ByteArray. The stream must stay open for the image's lifetime, so it is
        /// not disposed here. A null array throws.
        /// </summary>
        private static System.Drawing.Image ByteArray2Image(byte[] byteArray)
        {
            return System.Drawing.Image.FromStream(new MemoryStream(byteArray));
        }

        /// <summary>
        /// Serializes the icon with Icon.Save, which keeps the icon format instead of converting it
        /// to PNG. Null input gives null.
        /// </summary>
        private static byte[] Icon2ByteArray(System.Drawing.Icon icon)
        {
            if (icon == null) return null;

            MemoryStream stream = new MemoryStream();
            icon.Save(stream);
            return stream.ToArray();
        }

        /// <summary>
        /// Inverse of Icon2ByteArray. Bytes that are not in icon format make the Icon constructor
        /// throw.
        /// </summary>
        private static System.Drawing.Icon ByteArray2Icon(byte[] byteArray)
        {
            return new System.Drawing.Icon(new MemoryStream(byteArray));
        }

        /// <summary>
        /// Returns the type tag stored alongside the bytes from ObjectImage2ByteArray. Null gives
        /// "Icon", an exact Icon type gives "Icon", and every other object, such as a Bitmap, gives
        /// "Image". The check compares exact runtime types and not inheritance.
        /// </summary>
        private static String ObjectImage2String(Object img)
        {
            if (img == null) return "Icon";

            // Icon
            if (img.GetType() == typeof(Icon)) return "Icon";

            // Image
            if (img.GetType() == typeof(Image)) return "Image";

            return "Image";
        }

        /// <summary>
        /// Picks the serializer that matches ObjectImage2String's tag, so Icons keep their icon
        /// bytes and everything else becomes PNG. An object that is neither Icon nor Image throws
        /// InvalidCastException at the final cast. Null gives null.
        /// </summary>
        private static byte[] ObjectImage2ByteArray(Object img)
        {
            if (img == null) return null;

            // Icon
            if (img.GetType() == typeof(Icon)) return Icon2ByteArray((Icon)img);

            // Image
            if (img.GetType() == typeof(Image)) return Image2ByteArray((Image)img);

            return Image2ByteArray((Image)img);
        }
      
        /// <summary>
        /// Parses the text form that Padding.ToString produces, such as
        /// "{Left=1,Top=2,Right=3,Bottom=4}". The first and last characters are dropped as braces,
        /// the rest is split on commas, and each number is taken after its '='. The four tokens are
        /// read by position, not by key, so they must appear in Left, Top, Right, Bottom order.
        /// Fewer than four tokens throws IndexOutOfRangeException, and non-numeric text throws
        /// FormatException.
        /// </summary>
        private static Padding PaddingParse(String Value)
        {
            Value = Value.Substring(1, Value.Length - 2);
            String[] tokensPadding = Value.Split(new char[] { ',' });

            int Left, Top, Right, Bottom;

            // With the example above the tokens are "Left=1", "Top=2", "Right=3" and "Bottom=4",
            // and the text after each '=' gives 1, 2, 3 and 4.
            Left = Int32.Parse(tokensPadding[0].Substring(tokensPadding[0].IndexOf('=') + 1));
            Top = Int32.Parse(tokensPadding[1].Substring(tokensPadding[1].IndexOf('=') + 1));
            Right = Int32.Parse(tokensPadding[2].Substring(tokensPadding[2].IndexOf('=') + 1));
            Bottom = Int32.Parse(tokensPadding[3].Substring(tokensPadding[3].IndexOf('=') + 1));

            return new Padding(Left,Top,Right,Bottom);
        }
       
        /// <summary>
        /// Parses the text form of a Size. The regex is anchored and accepts only non-negative
        /// digit runs with exactly one space after the comma, so negative sizes or other spacing do
        /// not match.
        /// </summary>
        private static Size SizeParse(String Value)
        {
            //"{Width=96, Height=48}" 
            Regex r = new Regex(@"^\{Width=(\d+), Height=(\d+)\}$");
            Match m = r.Match(Value);

            // When the pattern does not match, both groups are empty strings and Int32.Parse
            // throws FormatException, so this method never returns a default size. The input
            // "{Width=96, Height=48}" yields width 96 and height 48.
            return new Size(Int32.Parse(m.Groups[1].Value), Int32.Parse(m.Groups[2].Value));

        }
  
    }

}
