#pragma warning disable 1591

namespace Client {
    
    
    public partial class KnxDataSet : global::System.Data.DataSet {
        
        /// <summary>
        /// Each table field caches the instance stored in base.Tables under the matching name.
        /// InitVars assigns them, so they are null until it has run, and they keep pointing at the
        /// old instance if Tables is changed without calling it again.
        /// </summary>
        private ControlsDataTable tableControls;
        
        private ControlTypesDataTable tableControlTypes;
        
        private PagesDataTable tablePages;
        
        private CommObjectsDataTable tableCommObjects;
        
        private CommObjects_GroupAddressesDataTable tableCommObjects_GroupAddresses;
        
        private GroupAddressesDataTable tableGroupAddresses;
        
        private PropertiesDataTable tableProperties;
        
        private LogsDataTable tableLogs;
        
        private ScenesDataTable tableScenes;
        
        private DbPropertiesDataTable tableDbProperties;
        
        private SoundsDataTable tableSounds;
        
        /// <summary>
        /// InitVars fills the relation fields from Relations using these exact names. ControlsRow
        /// looks the same names up again through ParentRelations and ChildRelations instead of
        /// reading these fields, so renaming a relation has to be done in both places.
        /// </summary>
        private global::System.Data.DataRelation relationFK__Controls__0000000000000061;
        
        private global::System.Data.DataRelation relationPages_Controls;
        
        private global::System.Data.DataRelation relationControlTypes_Controls;
        
        private global::System.Data.DataRelation relationFK__CommObjects_GroupAddresses__000000000000009B;
        
        private global::System.Data.DataRelation relationFK__CommObjects_GroupAddresses__0000000000000097;
        
        private global::System.Data.DataRelation relationFK__Properties__000000000000029F;
        
        private global::System.Data.DataRelation relationFK__Logs__00000000000002F8;
        
        private global::System.Data.DataRelation relationFK__Scenes__0000000000000637;
        
        private global::System.Data.DataRelation relationFK__Scenes__000000000000055A;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public KnxDataSet() {
            this.BeginInit();
            this.InitClass();
            // One handler instance serves both collections, so adding or removing either a table
            // or a relation later calls the same SchemaChanged method.
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected KnxDataSet(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context, false) {
            // For a binary payload the tables are taken from base.Tables as restored by
            // deserialization, and InitVars(false) rebinds only the dataset's own fields, skipping
            // each table's InitVars. Any other payload takes the else branch. That branch builds
            // the typed schema with InitClass first and only then lets GetSerializationData load
            // the serialized content, so the content lands in the typed tables.
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars(false);
            }
            else {
                this.BeginInit();
                this.InitClass();
                this.EndInit();
                this.GetSerializationData(info, context);
            }
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            // The handler is attached after either branch, so the work done during deserialization
            // never calls SchemaChanged; only later changes to Tables or Relations do.
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        /// <summary>
        /// Each typed table property returns the field bound by InitVars, so it yields null when
        /// the dataset holds no table of that name. Browsable(false) keeps these properties out of
        /// the property grid. Content visibility makes the designer serialize the table's contents
        /// instead of assigning a reference, which pairs with ShouldSerializeTables returning false
        /// below.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ControlsDataTable Controls {
            get {
                return this.tableControls;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ControlTypesDataTable ControlTypes {
            get {
                return this.tableControlTypes;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PagesDataTable Pages {
            get {
                return this.tablePages;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public CommObjectsDataTable CommObjects {
            get {
                return this.tableCommObjects;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public CommObjects_GroupAddressesDataTable CommObjects_GroupAddresses {
            get {
                return this.tableCommObjects_GroupAddresses;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public GroupAddressesDataTable GroupAddresses {
            get {
                return this.tableGroupAddresses;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PropertiesDataTable Properties {
            get {
                return this.tableProperties;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LogsDataTable Logs {
            get {
                return this.tableLogs;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ScenesDataTable Scenes {
            get {
                return this.tableScenes;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public DbPropertiesDataTable DbProperties {
            get {
                return this.tableDbProperties;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SoundsDataTable Sounds {
            get {
                return this.tableSounds;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            KnxDataSet cln = ((KnxDataSet)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            this.tableControls = ((ControlsDataTable)(base.Tables["Controls"]));
            if ((initTable == true)) {
                if ((this.tableControls != null)) {
                    this.tableControls.InitVars();
                }
            }
            this.tableControlTypes = ((ControlTypesDataTable)(base.Tables["ControlTypes"]));
            if ((initTable == true)) {
                if ((this.tableControlTypes != null)) {
                    this.tableControlTypes.InitVars();
                }
            }
            this.tablePages = ((PagesDataTable)(base.Tables["Pages"]));
            if ((initTable == true)) {
                if ((this.tablePages != null)) {
                    this.tablePages.InitVars();
                }
            }
            this.tableCommObjects = ((CommObjectsDataTable)(base.Tables["CommObjects"]));
            if ((initTable == true)) {
                if ((this.tableCommObjects != null)) {
                    this.tableCommObjects.InitVars();
                }
            }
            this.tableCommObjects_GroupAddresses = ((CommObjects_GroupAddressesDataTable)(base.Tables["CommObjects_GroupAddresses"]));
            if ((initTable == true)) {
                if ((this.tableCommObjects_GroupAddresses != null)) {
                    this.tableCommObjects_GroupAddresses.InitVars();
                }
            }
            this.tableGroupAddresses = ((GroupAddressesDataTable)(base.Tables["GroupAddresses"]));
            if ((initTable == true)) {
                if ((this.tableGroupAddresses != null)) {
                    this.tableGroupAddresses.InitVars();
                }
            }
            this.tableProperties = ((PropertiesDataTable)(base.Tables["Properties"]));
            if ((initTable == true)) {
                if ((this.tableProperties != null)) {
                    this.tableProperties.InitVars();
                }
            }
            this.tableLogs = ((LogsDataTable)(base.Tables["Logs"]));
            if ((initTable == true)) {
                if ((this.tableLogs != null)) {
                    this.tableLogs.InitVars();
                }
            }
            this.tableScenes = ((ScenesDataTable)(base.Tables["Scenes"]));
            if ((initTable == true)) {
                if ((this.tableScenes != null)) {
                    this.tableScenes.InitVars();
                }
            }
            this.tableDbProperties = ((DbPropertiesDataTable)(base.Tables["DbProperties"]));
            if ((initTable == true)) {
                if ((this.tableDbProperties != null)) {
                    this.tableDbProperties.InitVars();
                }
            }
            this.tableSounds = ((SoundsDataTable)(base.Tables["Sounds"]));
            if ((initTable == true)) {
                if ((this.tableSounds != null)) {
                    this.tableSounds.InitVars();
                }
            }
            // Relations are only looked up and stored, with no null check, so a relation absent
            // under its name leaves the field null rather than failing here.
            this.relationFK__Controls__0000000000000061 = this.Relations["FK__Controls__0000000000000061"];
            this.relationPages_Controls = this.Relations["Pages_Controls"];
            this.relationControlTypes_Controls = this.Relations["ControlTypes_Controls"];
            this.relationFK__CommObjects_GroupAddresses__000000000000009B = this.Relations["FK__CommObjects_GroupAddresses__000000000000009B"];
            this.relationFK__CommObjects_GroupAddresses__0000000000000097 = this.Relations["FK__CommObjects_GroupAddresses__0000000000000097"];
            this.relationFK__Properties__000000000000029F = this.Relations["FK__Properties__000000000000029F"];
            this.relationFK__Logs__00000000000002F8 = this.Relations["FK__Logs__00000000000002F8"];
            this.relationFK__Scenes__0000000000000637 = this.Relations["FK__Scenes__0000000000000637"];
            this.relationFK__Scenes__000000000000055A = this.Relations["FK__Scenes__000000000000055A"];
        }

        public partial class ControlsDataTable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                KnxDataSet ds = new KnxDataSet();
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
                any.Namespace = ds.Namespace;
                sequence.Items.Add(any);
                type.Particle = sequence;
                // The dataset's schema is added only when the set does not already hold its
                // namespace. Repeated calls against the same XmlSchemaSet therefore add it once
                // instead of adding a duplicate schema for that namespace.
                if ((xs.Contains(ds.Namespace) == false)) {
                    xs.Add(ds.GetSchemaSerializable());
                }
                return type;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ControlsRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed reference to the owning table, cached so each accessor reaches the column
            /// objects without casting Table again.
            /// </summary>
            private ControlsDataTable tableControls;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ControlsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast runs once, when the row is built. A row whose Table is not a
                // ControlsDataTable would fail here with InvalidCastException.
                this.tableControls = ((ControlsDataTable)(this.Table));
            }
            
            /// <summary>
            /// Control, Page, ControlType, Name, X and Y cast the stored object straight to int or
            /// string with no DBNull guard. Reading one that holds DBNull raises
            /// InvalidCastException itself rather than the StrongTypingException the guarded
            /// columns below use.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Control {
                get {
                    return ((int)(this[this.tableControls.ControlColumn]));
                }
                set {
                    this[this.tableControls.ControlColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Page {
                get {
                    return ((int)(this[this.tableControls.PageColumn]));
                }
                set {
                    this[this.tableControls.PageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ControlType {
                get {
                    return ((int)(this[this.tableControls.ControlTypeColumn]));
                }
                set {
                    this[this.tableControls.ControlTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableControls.NameColumn]));
                }
                set {
                    this[this.tableControls.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int X {
                get {
                    return ((int)(this[this.tableControls.XColumn]));
                }
                set {
                    this[this.tableControls.XColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Y {
                get {
                    return ((int)(this[this.tableControls.YColumn]));
                }
                set {
                    this[this.tableControls.YColumn] = value;
                }
            }
            
            /// <summary>
            /// CommObject, Height and Width may hold DBNull. The getter casts inside a try and
            /// turns the InvalidCastException from DBNull into a StrongTypingException naming the
            /// column and table, keeping the original as the inner exception. For example, a row
            /// whose CommObject was never set returns true from IsCommObjectNull and throws here,
            /// so check first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CommObject {
                get {
                    try {
                        return ((int)(this[this.tableControls.CommObjectColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CommObject\' in table \'Controls\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControls.CommObjectColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Height {
                get {
                    try {
                        return ((int)(this[this.tableControls.HeightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Height\' in table \'Controls\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControls.HeightColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Width {
                get {
                    try {
                        return ((int)(this[this.tableControls.WidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Width\' in table \'Controls\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControls.WidthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCommObjectNull() {
                return this.IsNull(this.tableControls.CommObjectColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCommObjectNull() {
                // Convert.DBNull is DBNull.Value, so this returns the column to the state
                // IsCommObjectNull reports as null. The int setter above cannot express that
                // state.
                this[this.tableControls.CommObjectColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHeightNull() {
                return this.IsNull(this.tableControls.HeightColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHeightNull() {
                this[this.tableControls.HeightColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWidthNull() {
                return this.IsNull(this.tableControls.WidthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWidthNull() {
                this[this.tableControls.WidthColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Follows the relation named FK__Controls__0000000000000061 to the CommObjects row
            /// whose key matches this row's linking column; GetParentRow yields null when no such
            /// row exists. Setting the property goes through SetParentRow, which copies the
            /// parent's key into this row. Assigning a CommObjectsRow therefore changes the link
            /// without writing the number directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommObjectsRow CommObjectsRow {
                get {
                    return ((CommObjectsRow)(this.GetParentRow(this.Table.ParentRelations["FK__Controls__0000000000000061"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK__Controls__0000000000000061"]);
                }
            }
            
            /// <summary>
            /// Same mechanism for the Pages parent through Pages_Controls. The relation name is
            /// looked up on every get and every set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PagesRow PagesRow {
                get {
                    return ((PagesRow)(this.GetParentRow(this.Table.ParentRelations["Pages_Controls"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["Pages_Controls"]);
                }
            }
            
            /// <summary>
            /// ControlTypes_Controls supplies the ControlTypes parent, so together with the two
            /// properties above one Controls row can reach up to three parent rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ControlTypesRow ControlTypesRow {
                get {
                    return ((ControlTypesRow)(this.GetParentRow(this.Table.ParentRelations["ControlTypes_Controls"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["ControlTypes_Controls"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PropertiesRow[] GetPropertiesRows() {
                if ((this.Table.ChildRelations["FK__Properties__000000000000029F"] == null)) {
                    return new PropertiesRow[0];
                }
                else {
                    return ((PropertiesRow[])(base.GetChildRows(this.Table.ChildRelations["FK__Properties__000000000000029F"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ScenesRow[] GetScenesRows() {
                if ((this.Table.ChildRelations["FK__Scenes__0000000000000637"] == null)) {
                    return new ScenesRow[0];
                }
                else {
                    return ((ScenesRow[])(base.GetChildRows(this.Table.ChildRelations["FK__Scenes__0000000000000637"])));
                }
            }
        }
        
        public partial class ControlTypesRow {
            
            private ControlTypesDataTable tableControlTypes;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ControlTypesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Caches the typed owning table for the accessors below; the cast runs once, when
                // the row is built.
                this.tableControlTypes = ((ControlTypesDataTable)(this.Table));
            }
            
            /// <summary>
            /// ControlType and Name are marked AllowDBNull = false in
            /// ControlTypesDataTable.InitClass, so their getters read without a DBNull guard.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ControlType {
                get {
                    return ((int)(this[this.tableControlTypes.ControlTypeColumn]));
                }
                set {
                    this[this.tableControlTypes.ControlTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableControlTypes.NameColumn]));
                }
                set {
                    this[this.tableControlTypes.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// DatapointType is the one ControlTypes column that ControlTypesDataTable.InitClass
            /// leaves nullable. That is why only its getter guards against DBNull, and why
            /// IsDatapointTypeNull and SetDatapointTypeNull follow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DatapointType {
                get {
                    try {
                        return ((int)(this[this.tableControlTypes.DatapointTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DatapointType\' in table \'ControlTypes\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControlTypes.DatapointTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDatapointTypeNull() {
                return this.IsNull(this.tableControlTypes.DatapointTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDatapointTypeNull() {
                this[this.tableControlTypes.DatapointTypeColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        /// Handler signature for Controls row change notifications: sender is the raising object,
        /// and e carries the affected row and the DataRowAction.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public delegate void ControlsRowChangeEventHandler(object sender, ControlsRowChangeEvent e);
        
        public partial class ControlsRowChangeEvent : global::System.EventArgs {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ControlsRowChangeEvent(ControlsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ControlsRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}

#pragma warning restore 1591
