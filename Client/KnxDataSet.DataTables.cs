/*
 * Defines ten typed table classes nested in KnxDataSet. Each builds its columns and constraints in
 * InitClass during construction, and keeps DataColumn fields that InitVars rebinds by column name
 * after deserialization or Clone. Each also offers typed column accessors, Count, an index and
 * enumeration over Rows. Every table has an int primary key declared through a unique constraint
 * flagged as primary key, auto-incremented from 1 in steps of 1 in all but ControlTypes. Every
 * string column is capped at 255 characters. The CreateInstance, NewRowFromBuilder and GetRowType
 * overrides make the base DataTable machinery produce these typed tables and rows. Warning 1591 is
 * suppressed up to the restore.
 */
#pragma warning disable 1591

namespace Client {
    
    
    public partial class KnxDataSet : global::System.Data.DataSet {
        
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ControlTypesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Column fields are set by InitClass when the table is built and by InitVars after
            /// deserialization or Clone. The row accessors read columns through them, so they must
            /// refer to this table's own Columns.
            /// </summary>
            private global::System.Data.DataColumn columnControlType;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnDatapointType;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ControlTypesDataTable() {
                this.TableName = "ControlTypes";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected ControlTypesDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ControlTypeColumn {
                get {
                    return this.columnControlType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DatapointTypeColumn {
                get {
                    return this.columnDatapointType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ControlTypesRow this[int index] {
                get {
                    return ((ControlTypesRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddControlTypesRow(ControlTypesRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ControlTypesRow FindByControlType(int ControlType) {
                return ((ControlTypesRow)(this.Rows.Find(new object[] {
                            ControlType})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ControlTypesDataTable cln = ((ControlTypesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ControlTypesDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnControlType = base.Columns["ControlType"];
                this.columnName = base.Columns["Name"];
                this.columnDatapointType = base.Columns["DatapointType"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnControlType = new global::System.Data.DataColumn("ControlType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnControlType);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnDatapointType = new global::System.Data.DataColumn("DatapointType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDatapointType);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnControlType}, true));
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint2", new global::System.Data.DataColumn[] {
                                this.columnName}, false));
                // These flags agree with the constraints just added. ControlType and Name both
                // reject DBNull, and a Name longer than 255 characters is rejected when assigned.
                this.columnControlType.AllowDBNull = false;
                this.columnControlType.Unique = true;
                this.columnName.AllowDBNull = false;
                this.columnName.Unique = true;
                this.columnName.MaxLength = 255;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ControlTypesRow NewControlTypesRow() {
                return ((ControlTypesRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ControlTypesRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ControlTypesRow);
            }
        }
        
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class PagesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Page is the key column; the remaining fields cover the page's name, background image
            /// bytes and background color value.
            /// </summary>
            private global::System.Data.DataColumn columnPage;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnBackgroundImage;
            
            private global::System.Data.DataColumn columnBackgroundColor;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PagesDataTable() {
                // "Pages" is also the key KnxDataSet.InitVars reads from Tables, and the
                // Pages_Controls relation used by ControlsRow.PagesRow resolves its parent rows to
                // this class.
                this.TableName = "Pages";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected PagesDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PageColumn {
                get {
                    return this.columnPage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BackgroundImageColumn {
                get {
                    return this.columnBackgroundImage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BackgroundColorColumn {
                get {
                    return this.columnBackgroundColor;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PagesRow this[int index] {
                get {
                    return ((PagesRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddPagesRow(PagesRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PagesRow FindByPage(int Page) {
                return ((PagesRow)(this.Rows.Find(new object[] {
                            Page})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                PagesDataTable cln = ((PagesDataTable)(base.Clone()));
                // Rebinds the clone's column fields, as the other tables' Clone overrides do.
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new PagesDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPage = base.Columns["Page"];
                this.columnName = base.Columns["Name"];
                this.columnBackgroundImage = base.Columns["BackgroundImage"];
                this.columnBackgroundColor = base.Columns["BackgroundColor"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPage = new global::System.Data.DataColumn("Page", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPage);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnBackgroundImage = new global::System.Data.DataColumn("BackgroundImage", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBackgroundImage);
                this.columnBackgroundColor = new global::System.Data.DataColumn("BackgroundColor", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBackgroundColor);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnPage}, true));
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint2", new global::System.Data.DataColumn[] {
                                this.columnName}, false));
                // Page numbers are generated from 1 upward in steps of 1: the first row gets 1,
                // the next 2. Together with Constraint1, each Page value stays unique within the
                // table.
                this.columnPage.AutoIncrement = true;
                this.columnPage.AutoIncrementSeed = 1;
                this.columnPage.AutoIncrementStep = 1;
                this.columnPage.AllowDBNull = false;
                this.columnPage.Unique = true;
                this.columnName.AllowDBNull = false;
                this.columnName.Unique = true;
                this.columnName.MaxLength = 255;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PagesRow NewPagesRow() {
                return ((PagesRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PagesRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(PagesRow);
            }
        }
        
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class CommObjectsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// CommObject is the key column; Name, DatapointType and ReadWriteType follow.
            /// </summary>
            private global::System.Data.DataColumn columnCommObject;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnDatapointType;
            
            private global::System.Data.DataColumn columnReadWriteType;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommObjectsDataTable() {
                // "CommObjects" is also the key KnxDataSet.InitVars reads from Tables, and the
                // FK__Controls__0000000000000061 relation used by ControlsRow.CommObjectsRow
                // resolves its parent rows to this class.
                this.TableName = "CommObjects";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected CommObjectsDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CommObjectColumn {
                get {
                    return this.columnCommObject;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DatapointTypeColumn {
                get {
                    return this.columnDatapointType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReadWriteTypeColumn {
                get {
                    return this.columnReadWriteType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommObjectsRow this[int index] {
                get {
                    return ((CommObjectsRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddCommObjectsRow(CommObjectsRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                CommObjectsDataTable cln = ((CommObjectsDataTable)(base.Clone()));
                // Rebinds the clone's column fields after the base copies the schema.
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new CommObjectsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnCommObject = base.Columns["CommObject"];
                this.columnName = base.Columns["Name"];
                this.columnDatapointType = base.Columns["DatapointType"];
                this.columnReadWriteType = base.Columns["ReadWriteType"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnCommObject = new global::System.Data.DataColumn("CommObject", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCommObject);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnDatapointType = new global::System.Data.DataColumn("DatapointType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDatapointType);
                this.columnReadWriteType = new global::System.Data.DataColumn("ReadWriteType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReadWriteType);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnCommObject}, true));
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint2", new global::System.Data.DataColumn[] {
                                this.columnName}, false));
                // The key is generated from 1 in steps of 1. For example, the third row added to
                // an empty table gets CommObject 3.
                this.columnCommObject.AutoIncrement = true;
                this.columnCommObject.AutoIncrementSeed = 1;
                this.columnCommObject.AutoIncrementStep = 1;
                this.columnCommObject.AllowDBNull = false;
                this.columnCommObject.Unique = true;
                this.columnName.AllowDBNull = false;
                this.columnName.Unique = true;
                this.columnName.MaxLength = 255;
                // DatapointType has no default value, so a new row holds DBNull until it is set,
                // and adding it before then fails the AllowDBNull check.
                this.columnDatapointType.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommObjectsRow NewCommObjectsRow() {
                return ((CommObjectsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CommObjectsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(CommObjectsRow);
            }
        }
        
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class CommObjects_GroupAddressesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// CommObject_GroupAddress is this table's own key. Each row joins one CommObject value
            /// to one GroupAddress value, with Xmit as an extra flag.
            /// </summary>
            private global::System.Data.DataColumn columnCommObject_GroupAddress;
            
            private global::System.Data.DataColumn columnCommObject;
            
            private global::System.Data.DataColumn columnGroupAddress;
            
            private global::System.Data.DataColumn columnXmit;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommObjects_GroupAddressesDataTable() {
                // "CommObjects_GroupAddresses" is also the key KnxDataSet.InitVars reads from
                // Tables.
                this.TableName = "CommObjects_GroupAddresses";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected CommObjects_GroupAddressesDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CommObject_GroupAddressColumn {
                get {
                    return this.columnCommObject_GroupAddress;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CommObjectColumn {
                get {
                    return this.columnCommObject;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GroupAddressColumn {
                get {
                    return this.columnGroupAddress;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn XmitColumn {
                get {
                    return this.columnXmit;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommObjects_GroupAddressesRow this[int index] {
                get {
                    return ((CommObjects_GroupAddressesRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddCommObjects_GroupAddressesRow(CommObjects_GroupAddressesRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                CommObjects_GroupAddressesDataTable cln = ((CommObjects_GroupAddressesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new CommObjects_GroupAddressesDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnCommObject_GroupAddress = base.Columns["CommObject_GroupAddress"];
                this.columnCommObject = base.Columns["CommObject"];
                this.columnGroupAddress = base.Columns["GroupAddress"];
                this.columnXmit = base.Columns["Xmit"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnCommObject_GroupAddress = new global::System.Data.DataColumn("CommObject_GroupAddress", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCommObject_GroupAddress);
                this.columnCommObject = new global::System.Data.DataColumn("CommObject", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCommObject);
                this.columnGroupAddress = new global::System.Data.DataColumn("GroupAddress", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGroupAddress);
                this.columnXmit = new global::System.Data.DataColumn("Xmit", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnXmit);
                // This table has no Name column and therefore no Constraint2; Constraint1 makes
                // CommObject_GroupAddress the primary key.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnCommObject_GroupAddress}, true));
                // The link key is generated from 1 in steps of 1, so callers set only CommObject,
                // GroupAddress and optionally Xmit.
                this.columnCommObject_GroupAddress.AutoIncrement = true;
                this.columnCommObject_GroupAddress.AutoIncrementSeed = 1;
                this.columnCommObject_GroupAddress.AutoIncrementStep = 1;
                this.columnCommObject_GroupAddress.AllowDBNull = false;
                this.columnCommObject_GroupAddress.Unique = true;
                // Both sides of the link are required, so a row missing either one is rejected
                // when added.
                this.columnCommObject.AllowDBNull = false;
                this.columnGroupAddress.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommObjects_GroupAddressesRow NewCommObjects_GroupAddressesRow() {
                return ((CommObjects_GroupAddressesRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CommObjects_GroupAddressesRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(CommObjects_GroupAddressesRow);
            }
        }
        
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class GroupAddressesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Thirteen column fields in all. GroupAddress is the key; the others hold numbers,
            /// names, format, the current value with its TimeStamp, a Priority and LinkAddresses.
            /// </summary>
            private global::System.Data.DataColumn columnGroupAddress;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnGroupNum;
            
            private global::System.Data.DataColumn columnGroupName;
            
            private global::System.Data.DataColumn columnIntermediateGroupNum;
            
            private global::System.Data.DataColumn columnIntermediateGroupName;
            
            private global::System.Data.DataColumn columnAddressNum;
            
            private global::System.Data.DataColumn columnDatapointType;
            
            private global::System.Data.DataColumn columnDataFormat;
            
            private global::System.Data.DataColumn columnValue;
            
            private global::System.Data.DataColumn columnTimeStamp;
            
            private global::System.Data.DataColumn columnPriority;
            
            private global::System.Data.DataColumn columnLinkAddresses;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GroupAddressesDataTable() {
                // "GroupAddresses" is also the key KnxDataSet.InitVars reads from Tables.
                this.TableName = "GroupAddresses";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected GroupAddressesDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GroupAddressColumn {
                get {
                    return this.columnGroupAddress;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GroupNumColumn {
                get {
                    return this.columnGroupNum;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GroupNameColumn {
                get {
                    return this.columnGroupName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntermediateGroupNumColumn {
                get {
                    return this.columnIntermediateGroupNum;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntermediateGroupNameColumn {
                get {
                    return this.columnIntermediateGroupName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AddressNumColumn {
                get {
                    return this.columnAddressNum;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DatapointTypeColumn {
                get {
                    return this.columnDatapointType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DataFormatColumn {
                get {
                    return this.columnDataFormat;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ValueColumn {
                get {
                    return this.columnValue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TimeStampColumn {
                get {
                    return this.columnTimeStamp;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PriorityColumn {
                get {
                    return this.columnPriority;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LinkAddressesColumn {
                get {
                    return this.columnLinkAddresses;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GroupAddressesRow this[int index] {
                get {
                    return ((GroupAddressesRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddGroupAddressesRow(GroupAddressesRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                GroupAddressesDataTable cln = ((GroupAddressesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new GroupAddressesDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnGroupAddress = base.Columns["GroupAddress"];
                this.columnName = base.Columns["Name"];
                this.columnGroupNum = base.Columns["GroupNum"];
                this.columnGroupName = base.Columns["GroupName"];
                this.columnIntermediateGroupNum = base.Columns["IntermediateGroupNum"];
                this.columnIntermediateGroupName = base.Columns["IntermediateGroupName"];
                this.columnAddressNum = base.Columns["AddressNum"];
                this.columnDatapointType = base.Columns["DatapointType"];
                this.columnDataFormat = base.Columns["DataFormat"];
                this.columnValue = base.Columns["Value"];
                this.columnTimeStamp = base.Columns["TimeStamp"];
                this.columnPriority = base.Columns["Priority"];
                this.columnLinkAddresses = base.Columns["LinkAddresses"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnGroupAddress = new global::System.Data.DataColumn("GroupAddress", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGroupAddress);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnGroupNum = new global::System.Data.DataColumn("GroupNum", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGroupNum);
                this.columnGroupName = new global::System.Data.DataColumn("GroupName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGroupName);
                this.columnIntermediateGroupNum = new global::System.Data.DataColumn("IntermediateGroupNum", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntermediateGroupNum);
                this.columnIntermediateGroupName = new global::System.Data.DataColumn("IntermediateGroupName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntermediateGroupName);
                this.columnAddressNum = new global::System.Data.DataColumn("AddressNum", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAddressNum);
                this.columnDatapointType = new global::System.Data.DataColumn("DatapointType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDatapointType);
                this.columnDataFormat = new global::System.Data.DataColumn("DataFormat", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataFormat);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue);
                // TimeStamp is a DateTime column that is not made required, so a group address may
                // have no recorded time.
                this.columnTimeStamp = new global::System.Data.DataColumn("TimeStamp", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeStamp);
                this.columnPriority = new global::System.Data.DataColumn("Priority", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPriority);
                this.columnLinkAddresses = new global::System.Data.DataColumn("LinkAddresses", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLinkAddresses);
                // Constraint1 makes GroupAddress the primary key, and Constraint2 makes Name
                // unique across the table.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnGroupAddress}, true));
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint2", new global::System.Data.DataColumn[] {
                                this.columnName}, false));
                // Keys are generated from 1 in steps of 1; after three additions to an empty
                // table, the next row gets GroupAddress 4.
                this.columnGroupAddress.AutoIncrement = true;
                this.columnGroupAddress.AutoIncrementSeed = 1;
                this.columnGroupAddress.AutoIncrementStep = 1;
                this.columnGroupAddress.AllowDBNull = false;
                this.columnGroupAddress.Unique = true;
                this.columnName.AllowDBNull = false;
                this.columnName.Unique = true;
                this.columnName.MaxLength = 255;
                // GroupNum, IntermediateGroupNum and AddressNum are required. Each must be set on
                // every row even though the name columns beside them may stay DBNull.
                this.columnGroupNum.AllowDBNull = false;
                this.columnGroupName.MaxLength = 255;
                this.columnIntermediateGroupNum.AllowDBNull = false;
                this.columnIntermediateGroupName.MaxLength = 255;
                this.columnAddressNum.AllowDBNull = false;
                this.columnDatapointType.AllowDBNull = false;
                // DataFormat is the one required string besides Name, and is limited to 255
                // characters like every string here.
                this.columnDataFormat.AllowDBNull = false;
                this.columnDataFormat.MaxLength = 255;
                // Value, Priority and LinkAddresses remain nullable but are still length-limited.
                // A 256-character Value is rejected when assigned.
                this.columnValue.MaxLength = 255;
                this.columnPriority.MaxLength = 255;
                this.columnLinkAddresses.MaxLength = 255;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GroupAddressesRow NewGroupAddressesRow() {
                return ((GroupAddressesRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new GroupAddressesRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(GroupAddressesRow);
            }
        }
        
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class PropertiesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Property is the key; Control, Name, DataType, Value and Image describe one named
            /// entry.
            /// </summary>
            private global::System.Data.DataColumn columnProperty;
            
            private global::System.Data.DataColumn columnControl;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnDataType;
            
            private global::System.Data.DataColumn columnValue;
            
            private global::System.Data.DataColumn columnImage;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PropertiesDataTable() {
                // "Properties" is also the key KnxDataSet.InitVars reads from Tables, and the
                // FK__Properties__000000000000029F relation used by ControlsRow.GetPropertiesRows
                // resolves its child rows to this class.
                this.TableName = "Properties";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected PropertiesDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PropertyColumn {
                get {
                    return this.columnProperty;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ControlColumn {
                get {
                    return this.columnControl;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DataTypeColumn {
                get {
                    return this.columnDataType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ValueColumn {
                get {
                    return this.columnValue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ImageColumn {
                get {
                    return this.columnImage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PropertiesRow this[int index] {
                get {
                    return ((PropertiesRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddPropertiesRow(PropertiesRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                PropertiesDataTable cln = ((PropertiesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new PropertiesDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnProperty = base.Columns["Property"];
                this.columnControl = base.Columns["Control"];
                this.columnName = base.Columns["Name"];
                this.columnDataType = base.Columns["DataType"];
                this.columnValue = base.Columns["Value"];
                this.columnImage = base.Columns["Image"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnProperty = new global::System.Data.DataColumn("Property", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProperty);
                this.columnControl = new global::System.Data.DataColumn("Control", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnControl);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnDataType = new global::System.Data.DataColumn("DataType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataType);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue);
                this.columnImage = new global::System.Data.DataColumn("Image", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImage);
                // Constraint1 makes Property the primary key. This table has no unique constraint
                // on Name.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnProperty}, true));
                // Property keys start at 1 and rise by 1 for each new row.
                this.columnProperty.AutoIncrement = true;
                this.columnProperty.AutoIncrementSeed = 1;
                this.columnProperty.AutoIncrementStep = 1;
                this.columnProperty.AllowDBNull = false;
                this.columnProperty.Unique = true;
                // Control, Name and DataType are required, and Name and DataType are capped at 255
                // characters.
                this.columnControl.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnName.MaxLength = 255;
                this.columnDataType.AllowDBNull = false;
                this.columnDataType.MaxLength = 255;
                this.columnValue.MaxLength = 255;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PropertiesRow NewPropertiesRow() {
                return ((PropertiesRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PropertiesRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(PropertiesRow);
            }
        }
        
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class LogsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Log is the key; each row records a GroupAddress number, a Timestamp and a Value.
            /// </summary>
            private global::System.Data.DataColumn columnLog;
            
            private global::System.Data.DataColumn columnGroupAddress;
            
            private global::System.Data.DataColumn columnTimestamp;
            
            private global::System.Data.DataColumn columnValue;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LogsDataTable() {
                // "Logs" is also the key KnxDataSet.InitVars reads from Tables.
                this.TableName = "Logs";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected LogsDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LogColumn {
                get {
                    return this.columnLog;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GroupAddressColumn {
                get {
                    return this.columnGroupAddress;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TimestampColumn {
                get {
                    return this.columnTimestamp;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ValueColumn {
                get {
                    return this.columnValue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LogsRow this[int index] {
                get {
                    return ((LogsRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                LogsDataTable cln = ((LogsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new LogsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnLog = base.Columns["Log"];
                this.columnGroupAddress = base.Columns["GroupAddress"];
                this.columnTimestamp = base.Columns["Timestamp"];
                this.columnValue = base.Columns["Value"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnLog = new global::System.Data.DataColumn("Log", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLog);
                this.columnGroupAddress = new global::System.Data.DataColumn("GroupAddress", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGroupAddress);
                this.columnTimestamp = new global::System.Data.DataColumn("Timestamp", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimestamp);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue);
                // Constraint1 makes Log the primary key. This table defines no Constraint2.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnLog}, true));
                // Log numbers start at 1 and rise by 1, so rows can be ordered by insertion
                // through their key.
                this.columnLog.AutoIncrement = true;
                this.columnLog.AutoIncrementSeed = 1;
                this.columnLog.AutoIncrementStep = 1;
                this.columnLog.AllowDBNull = false;
                this.columnLog.Unique = true;
                this.columnGroupAddress.AllowDBNull = false;
                this.columnTimestamp.AllowDBNull = false;
                this.columnValue.AllowDBNull = false;
                this.columnValue.MaxLength = 255;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new LogsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(LogsRow);
            }
        }
        
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ScenesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Scene is the key; each row names a Control, a GroupAddress, a Value and a
            /// DelayInSec.
            /// </summary>
            private global::System.Data.DataColumn columnScene;
            
            private global::System.Data.DataColumn columnControl;
            
            private global::System.Data.DataColumn columnGroupAddress;
            
            private global::System.Data.DataColumn columnValue;
            
            private global::System.Data.DataColumn columnDelayInSec;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ScenesDataTable() {
                // "Scenes" is also the key KnxDataSet.InitVars reads from Tables, and the
                // FK__Scenes__0000000000000637 relation used by ControlsRow.GetScenesRows resolves
                // its child rows to this class.
                this.TableName = "Scenes";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected ScenesDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SceneColumn {
                get {
                    return this.columnScene;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ControlColumn {
                get {
                    return this.columnControl;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GroupAddressColumn {
                get {
                    return this.columnGroupAddress;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ValueColumn {
                get {
                    return this.columnValue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DelayInSecColumn {
                get {
                    return this.columnDelayInSec;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ScenesRow this[int index] {
                get {
                    return ((ScenesRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddScenesRow(ScenesRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ScenesDataTable cln = ((ScenesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ScenesDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnScene = base.Columns["Scene"];
                this.columnControl = base.Columns["Control"];
                this.columnGroupAddress = base.Columns["GroupAddress"];
                this.columnValue = base.Columns["Value"];
                this.columnDelayInSec = base.Columns["DelayInSec"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnScene = new global::System.Data.DataColumn("Scene", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnScene);
                this.columnControl = new global::System.Data.DataColumn("Control", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnControl);
                this.columnGroupAddress = new global::System.Data.DataColumn("GroupAddress", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGroupAddress);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue);
                this.columnDelayInSec = new global::System.Data.DataColumn("DelayInSec", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDelayInSec);
                // Constraint1 makes Scene the primary key. This table defines no Constraint2.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnScene}, true));
                // Scene keys start at 1 and rise by 1 per new row.
                this.columnScene.AutoIncrement = true;
                this.columnScene.AutoIncrementSeed = 1;
                this.columnScene.AutoIncrementStep = 1;
                this.columnScene.AllowDBNull = false;
                this.columnScene.Unique = true;
                this.columnControl.AllowDBNull = false;
                this.columnGroupAddress.AllowDBNull = false;
                this.columnValue.AllowDBNull = false;
                this.columnValue.MaxLength = 255;
                // The default of 0 fills DelayInSec in every new row. A row added without touching
                // it therefore passes AllowDBNull and stores 0.
                this.columnDelayInSec.AllowDBNull = false;
                this.columnDelayInSec.DefaultValue = ((int)(0));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ScenesRow NewScenesRow() {
                return ((ScenesRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ScenesRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ScenesRow);
            }
        }
        
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DbPropertiesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// DbProperty is the key; Name, DataType, Value and Image mirror the Properties table
            /// but without a Control column.
            /// </summary>
            private global::System.Data.DataColumn columnDbProperty;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnDataType;
            
            private global::System.Data.DataColumn columnValue;
            
            private global::System.Data.DataColumn columnImage;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DbPropertiesDataTable() {
                // "DbProperties" is also the key KnxDataSet.InitVars reads from Tables.
                this.TableName = "DbProperties";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected DbPropertiesDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DbPropertyColumn {
                get {
                    return this.columnDbProperty;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DataTypeColumn {
                get {
                    return this.columnDataType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ValueColumn {
                get {
                    return this.columnValue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ImageColumn {
                get {
                    return this.columnImage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DbPropertiesRow this[int index] {
                get {
                    return ((DbPropertiesRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddDbPropertiesRow(DbPropertiesRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                DbPropertiesDataTable cln = ((DbPropertiesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new DbPropertiesDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnDbProperty = base.Columns["DbProperty"];
                this.columnName = base.Columns["Name"];
                this.columnDataType = base.Columns["DataType"];
                this.columnValue = base.Columns["Value"];
                this.columnImage = base.Columns["Image"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnDbProperty = new global::System.Data.DataColumn("DbProperty", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDbProperty);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnDataType = new global::System.Data.DataColumn("DataType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataType);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue);
                this.columnImage = new global::System.Data.DataColumn("Image", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImage);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnDbProperty}, true));
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint2", new global::System.Data.DataColumn[] {
                                this.columnName}, false));
                // Keys start at 1 and rise by 1 per new row.
                this.columnDbProperty.AutoIncrement = true;
                this.columnDbProperty.AutoIncrementSeed = 1;
                this.columnDbProperty.AutoIncrementStep = 1;
                this.columnDbProperty.AllowDBNull = false;
                this.columnDbProperty.Unique = true;
                // Name and DataType are required and capped at 255 characters; Value is capped but
                // may be DBNull.
                this.columnName.AllowDBNull = false;
                this.columnName.Unique = true;
                this.columnName.MaxLength = 255;
                this.columnDataType.AllowDBNull = false;
                this.columnDataType.MaxLength = 255;
                this.columnValue.MaxLength = 255;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DbPropertiesRow NewDbPropertiesRow() {
                return ((DbPropertiesRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DbPropertiesRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(DbPropertiesRow);
            }
        }
        
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SoundsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Sound is the key; Name and the Data bytes are the payload.
            /// </summary>
            private global::System.Data.DataColumn columnSound;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnData;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SoundsDataTable() {
                // "Sounds" is also the key KnxDataSet.InitVars reads from Tables.
                this.TableName = "Sounds";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected SoundsDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SoundColumn {
                get {
                    return this.columnSound;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DataColumn {
                get {
                    return this.columnData;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SoundsRow this[int index] {
                get {
                    return ((SoundsRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddSoundsRow(SoundsRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SoundsDataTable cln = ((SoundsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SoundsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnSound = base.Columns["Sound"];
                this.columnName = base.Columns["Name"];
                this.columnData = base.Columns["Data"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnSound = new global::System.Data.DataColumn("Sound", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSound);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnData = new global::System.Data.DataColumn("Data", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnData);
                // Constraint1 makes Sound the primary key. This table defines no Constraint2.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnSound}, true));
                // Sound keys start at 1 and rise by 1 per new row.
                this.columnSound.AutoIncrement = true;
                this.columnSound.AutoIncrementSeed = 1;
                this.columnSound.AutoIncrementStep = 1;
                this.columnSound.AllowDBNull = false;
                this.columnSound.Unique = true;
                // The 255-character limit is the only rule on Name.
                this.columnName.MaxLength = 255;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SoundsRow NewSoundsRow() {
                return ((SoundsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SoundsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SoundsRow);
            }
        }
    }
}

#pragma warning restore 1591
