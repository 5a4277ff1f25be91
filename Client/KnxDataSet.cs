/*
 * Holds an in-memory copy of a set of related tables (pages, control types, communication objects,
 * group addresses and their link rows, properties, logs, scenes, database properties and sounds),
 * with one typed row class per table wrapping DataRow. Each row caches its own typed table once,
 * in its constructor, and every property reads or writes a cell through that table's column
 * objects with a cast to the column's type. Rows reach each other only through DataRelations
 * looked up by name: a parent accessor on one row and a Get...Rows method on the other use the
 * same relation string, so the two walk one relation from opposite ends. Most columns that may
 * hold DBNull come with an Is...Null and Set...Null pair, and their getters throw
 * StrongTypingException on DBNull. The exceptions are PropertiesRow.Value and SoundsRow.Name,
 * which substitute a value instead, so callers should test Is...Null before reading any other
 * nullable column.
 */
#pragma warning disable 1591

namespace Client {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("KnxDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class KnxDataSet : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ControlTypesRow : global::System.Data.DataRow {
            /// <summary>
            /// Lists the Controls rows that belong to this control type through the relation named
            /// "ControlTypes_Controls". The relation is looked up by name on every call. When the
            /// table carries no relation of that name the indexer yields null and an empty array is
            /// returned instead of an exception, so callers can always iterate the result without a
            /// null check.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ControlsRow[] GetControlsRows() {
                if ((this.Table.ChildRelations["ControlTypes_Controls"] == null)) {
                    return new ControlsRow[0];
                }
                else {
                    // GetChildRows is declared to return DataRow[]; the cast to ControlsRow[]
                    // succeeds only if the array it hands back is really typed as ControlsRow[],
                    // otherwise InvalidCastException is thrown here.
                    return ((ControlsRow[])(base.GetChildRows(this.Table.ChildRelations["ControlTypes_Controls"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class PagesRow : global::System.Data.DataRow {
            /// <summary>
            /// Typed view of the owning table, set once by the constructor so that each accessor
            /// can reach its column objects without casting Table again; it refers to the same
            /// object as this.Table.
            /// </summary>
            private PagesDataTable tablePages;
            
            /// <summary>
            /// Rows are constructed only from inside the assembly, with a DataRowBuilder that
            /// DataTable supplies while it creates a row. The base constructor runs first so Table
            /// is already set when it is cast. If the owning table is not a PagesDataTable the cast
            /// throws InvalidCastException and no row results.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PagesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePages = ((PagesDataTable)(this.Table));
            }
            
            /// <summary>
            /// Page is read with a bare unboxing cast and no DBNull guard, so a DBNull cell
            /// surfaces as InvalidCastException rather than StrongTypingException. The setter boxes
            /// the int and stores it through the DataRow indexer, which applies the column's own
            /// checks.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Page {
                get {
                    return ((int)(this[this.tablePages.PageColumn]));
                }
                set {
                    this[this.tablePages.PageColumn] = value;
                }
            }
            
            /// <summary>
            /// BackgroundImage may hold DBNull. Casting DBNull to byte[] fails, and the getter
            /// turns that InvalidCastException into a StrongTypingException that keeps the original
            /// as its inner exception. Call IsBackgroundImageNull first to avoid the throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] BackgroundImage {
                get {
                    try {
                        return ((byte[])(this[this.tablePages.BackgroundImageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BackgroundImage\' in table \'Pages\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePages.BackgroundImageColumn] = value;
                }
            }
            
            /// <summary>
            /// A DBNull in Name makes the string cast throw InvalidCastException, because DBNull is
            /// not a string; no null check or translation is done here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tablePages.NameColumn]));
                }
                set {
                    this[this.tablePages.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// Example: after SetBackgroundColorNull(), IsBackgroundColorNull() returns true, and
            /// reading BackgroundColor throws StrongTypingException instead of yielding 0. Reading
            /// is only safe once the null check returns false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int BackgroundColor {
                get {
                    try {
                        return ((int)(this[this.tablePages.BackgroundColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BackgroundColor\' in table \'Pages\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePages.BackgroundColorColumn] = value;
                }
            }
            
            /// <summary>
            /// True when the image cell holds DBNull; this is the guard to use before the
            /// BackgroundImage getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBackgroundImageNull() {
                return this.IsNull(this.tablePages.BackgroundImageColumn);
            }
            
            /// <summary>
            /// Stores Convert.DBNull, which is DBNull.Value, so IsBackgroundImageNull reports true
            /// afterwards.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBackgroundImageNull() {
                this[this.tablePages.BackgroundImageColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for BackgroundColor, which otherwise throws on DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBackgroundColorNull() {
                return this.IsNull(this.tablePages.BackgroundColorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBackgroundColorNull() {
                this[this.tablePages.BackgroundColorColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Controls rows shown on this page, through the relation "Pages_Controls". A missing
            /// relation falls back to an empty array, and a page with no matching controls also
            /// yields an empty array from GetChildRows, so the two cases look the same to callers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ControlsRow[] GetControlsRows() {
                if ((this.Table.ChildRelations["Pages_Controls"] == null)) {
                    return new ControlsRow[0];
                }
                else {
                    return ((ControlsRow[])(base.GetChildRows(this.Table.ChildRelations["Pages_Controls"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class CommObjectsRow : global::System.Data.DataRow {
            /// <summary>
            /// Typed table cached by the constructor for column access; same object as this.Table.
            /// </summary>
            private CommObjectsDataTable tableCommObjects;
            
            /// <summary>
            /// Casts Table once; throws InvalidCastException if the row is built for any table
            /// other than a CommObjectsDataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CommObjectsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCommObjects = ((CommObjectsDataTable)(this.Table));
            }
            
            /// <summary>
            /// Read by plain unboxing, so a DBNull cell throws InvalidCastException; this column
            /// has no Is...Null pair.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CommObject {
                get {
                    return ((int)(this[this.tableCommObjects.CommObjectColumn]));
                }
                set {
                    this[this.tableCommObjects.CommObjectColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableCommObjects.NameColumn]));
                }
                set {
                    this[this.tableCommObjects.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// Non-nullable int read the same way as CommObject; no null guard is offered for it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DatapointType {
                get {
                    return ((int)(this[this.tableCommObjects.DatapointTypeColumn]));
                }
                set {
                    this[this.tableCommObjects.DatapointTypeColumn] = value;
                }
            }
            
            /// <summary>
            /// The only nullable column on this row: DBNull becomes StrongTypingException, so check
            /// IsReadWriteTypeNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ReadWriteType {
                get {
                    try {
                        return ((int)(this[this.tableCommObjects.ReadWriteTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReadWriteType\' in table \'CommObjects\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommObjects.ReadWriteTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReadWriteTypeNull() {
                return this.IsNull(this.tableCommObjects.ReadWriteTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReadWriteTypeNull() {
                this[this.tableCommObjects.ReadWriteTypeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Link rows for this communication object. The relation name is the same string that
            /// CommObjects_GroupAddressesRow.CommObjectsRow uses, so both ends walk one relation.
            /// If the name changes on one side only, this method quietly returns an empty array, or
            /// the parent accessor finds no relation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommObjects_GroupAddressesRow[] GetCommObjects_GroupAddressesRows() {
                if ((this.Table.ChildRelations["FK__CommObjects_GroupAddresses__0000000000000097"] == null)) {
                    return new CommObjects_GroupAddressesRow[0];
                }
                else {
                    return ((CommObjects_GroupAddressesRow[])(base.GetChildRows(this.Table.ChildRelations["FK__CommObjects_GroupAddresses__0000000000000097"])));
                }
            }
            
            /// <summary>
            /// Controls tied to this communication object. Controls can be reached from three
            /// parents here: control types, pages and communication objects, each through its own
            /// relation name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ControlsRow[] GetControlsRows() {
                if ((this.Table.ChildRelations["FK__Controls__0000000000000061"] == null)) {
                    return new ControlsRow[0];
                }
                else {
                    return ((ControlsRow[])(base.GetChildRows(this.Table.ChildRelations["FK__Controls__0000000000000061"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class CommObjects_GroupAddressesRow : global::System.Data.DataRow {
            /// <summary>
            /// Typed table cached once so the accessors below can reach column objects directly.
            /// </summary>
            private CommObjects_GroupAddressesDataTable tableCommObjects_GroupAddresses;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CommObjects_GroupAddressesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCommObjects_GroupAddresses = ((CommObjects_GroupAddressesDataTable)(this.Table));
            }
            
            /// <summary>
            /// Read by plain unboxing with no DBNull guard, like the other int columns on this row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CommObject_GroupAddress {
                get {
                    return ((int)(this[this.tableCommObjects_GroupAddresses.CommObject_GroupAddressColumn]));
                }
                set {
                    this[this.tableCommObjects_GroupAddresses.CommObject_GroupAddressColumn] = value;
                }
            }
            
            /// <summary>
            /// Holds the communication object value as a plain int. The CommObjectsRow property
            /// resolves the parent through the relation instead of reading this value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CommObject {
                get {
                    return ((int)(this[this.tableCommObjects_GroupAddresses.CommObjectColumn]));
                }
                set {
                    this[this.tableCommObjects_GroupAddresses.CommObjectColumn] = value;
                }
            }
            
            /// <summary>
            /// Plain int for the group address; the GroupAddressesRow property below reaches the
            /// parent row through its relation instead.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int GroupAddress {
                get {
                    return ((int)(this[this.tableCommObjects_GroupAddresses.GroupAddressColumn]));
                }
                set {
                    this[this.tableCommObjects_GroupAddresses.GroupAddressColumn] = value;
                }
            }
            
            /// <summary>
            /// Xmit is a nullable bool. Unboxing DBNull to bool fails, and the failure is rethrown
            /// as StrongTypingException, so test IsXmitNull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Xmit {
                get {
                    try {
                        return ((bool)(this[this.tableCommObjects_GroupAddresses.XmitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Xmit\' in table \'CommObjects_GroupAddresses\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommObjects_GroupAddresses.XmitColumn] = value;
                }
            }
            
            /// <summary>
            /// Parent group address, reached through the relation that
            /// GroupAddressesRow.GetCommObjects_GroupAddressesRows uses from the other side.
            /// GetParentRow returns null when no parent matches, and the cast passes that null
            /// through. The setter calls SetParentRow, which makes this row point at the given
            /// parent through that relation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GroupAddressesRow GroupAddressesRow {
                get {
                    return ((GroupAddressesRow)(this.GetParentRow(this.Table.ParentRelations["FK__CommObjects_GroupAddresses__000000000000009B"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK__CommObjects_GroupAddresses__000000000000009B"]);
                }
            }
            
            /// <summary>
            /// Parent communication object through the same relation as
            /// CommObjectsRow.GetCommObjects_GroupAddressesRows. This row is a child of two
            /// parents, so both accessors must resolve for the link to be complete.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommObjectsRow CommObjectsRow {
                get {
                    return ((CommObjectsRow)(this.GetParentRow(this.Table.ParentRelations["FK__CommObjects_GroupAddresses__0000000000000097"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK__CommObjects_GroupAddresses__0000000000000097"]);
                }
            }
            
            /// <summary>
            /// Guard for Xmit before reading it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsXmitNull() {
                return this.IsNull(this.tableCommObjects_GroupAddresses.XmitColumn);
            }
            
            /// <summary>
            /// Marks Xmit as DBNull; the getter throws until a bool is stored again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetXmitNull() {
                this[this.tableCommObjects_GroupAddresses.XmitColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class GroupAddressesRow : global::System.Data.DataRow {
            /// <summary>
            /// Typed table cached once by the constructor.
            /// </summary>
            private GroupAddressesDataTable tableGroupAddresses;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GroupAddressesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableGroupAddresses = ((GroupAddressesDataTable)(this.Table));
            }
            
            /// <summary>
            /// Read by plain unboxing; a DBNull here surfaces as InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int GroupAddress {
                get {
                    return ((int)(this[this.tableGroupAddresses.GroupAddressColumn]));
                }
                set {
                    this[this.tableGroupAddresses.GroupAddressColumn] = value;
                }
            }
            
            /// <summary>
            /// Cast straight to string with no guard, so DBNull throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableGroupAddresses.NameColumn]));
                }
                set {
                    this[this.tableGroupAddresses.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// Non-nullable int read directly; unlike GroupName it has no null pair.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int GroupNum {
                get {
                    return ((int)(this[this.tableGroupAddresses.GroupNumColumn]));
                }
                set {
                    this[this.tableGroupAddresses.GroupNumColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable, while GroupNum is not. A DBNull name throws StrongTypingException, so
            /// check IsGroupNameNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GroupName {
                get {
                    try {
                        return ((string)(this[this.tableGroupAddresses.GroupNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GroupName\' in table \'GroupAddresses\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGroupAddresses.GroupNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Same split as above: the number has no DBNull guard, but IntermediateGroupName below
            /// does.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IntermediateGroupNum {
                get {
                    return ((int)(this[this.tableGroupAddresses.IntermediateGroupNumColumn]));
                }
                set {
                    this[this.tableGroupAddresses.IntermediateGroupNumColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable string; DBNull is rethrown as StrongTypingException with the cast failure
            /// kept as inner exception.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IntermediateGroupName {
                get {
                    try {
                        return ((string)(this[this.tableGroupAddresses.IntermediateGroupNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntermediateGroupName\' in table \'GroupAddresses\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGroupAddresses.IntermediateGroupNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Non-nullable int, read by unboxing without a guard.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AddressNum {
                get {
                    return ((int)(this[this.tableGroupAddresses.AddressNumColumn]));
                }
                set {
                    this[this.tableGroupAddresses.AddressNumColumn] = value;
                }
            }
            
            /// <summary>
            /// Non-nullable int; the same column name exists on CommObjectsRow, but nothing in this
            /// class reads or compares the two.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DatapointType {
                get {
                    return ((int)(this[this.tableGroupAddresses.DatapointTypeColumn]));
                }
                set {
                    this[this.tableGroupAddresses.DatapointTypeColumn] = value;
                }
            }
            
            /// <summary>
            /// Non-nullable string; a DBNull cell makes the cast throw InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DataFormat {
                get {
                    return ((string)(this[this.tableGroupAddresses.DataFormatColumn]));
                }
                set {
                    this[this.tableGroupAddresses.DataFormatColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable string. Reading it after SetValueNull throws StrongTypingException rather
            /// than returning null, unlike PropertiesRow.Value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Value {
                get {
                    try {
                        return ((string)(this[this.tableGroupAddresses.ValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Value\' in table \'GroupAddresses\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGroupAddresses.ValueColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable DateTime. DBNull never turns into DateTime.MinValue here; it always throws
            /// StrongTypingException, so check IsTimeStampNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime TimeStamp {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableGroupAddresses.TimeStampColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeStamp\' in table \'GroupAddresses\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGroupAddresses.TimeStampColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable string read with the same try and catch as Value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Priority {
                get {
                    try {
                        return ((string)(this[this.tableGroupAddresses.PriorityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Priority\' in table \'GroupAddresses\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGroupAddresses.PriorityColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable string; read only after IsLinkAddressesNull returns false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LinkAddresses {
                get {
                    try {
                        return ((string)(this[this.tableGroupAddresses.LinkAddressesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LinkAddresses\' in table \'GroupAddresses\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGroupAddresses.LinkAddressesColumn] = value;
                }
            }
            
            /// <summary>
            /// Guard for GroupName.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGroupNameNull() {
                return this.IsNull(this.tableGroupAddresses.GroupNameColumn);
            }
            
            /// <summary>
            /// Stores DBNull.Value so that IsGroupNameNull reports true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGroupNameNull() {
                this[this.tableGroupAddresses.GroupNameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for IntermediateGroupName.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntermediateGroupNameNull() {
                return this.IsNull(this.tableGroupAddresses.IntermediateGroupNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntermediateGroupNameNull() {
                this[this.tableGroupAddresses.IntermediateGroupNameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for Value; the getter throws when this returns true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValueNull() {
                return this.IsNull(this.tableGroupAddresses.ValueColumn);
            }
            
            /// <summary>
            /// Clears Value to DBNull; reading Value afterwards throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetValueNull() {
                this[this.tableGroupAddresses.ValueColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for TimeStamp; the getter cannot represent a missing time.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTimeStampNull() {
                return this.IsNull(this.tableGroupAddresses.TimeStampColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTimeStampNull() {
                this[this.tableGroupAddresses.TimeStampColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for Priority.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPriorityNull() {
                return this.IsNull(this.tableGroupAddresses.PriorityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPriorityNull() {
                this[this.tableGroupAddresses.PriorityColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for LinkAddresses.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLinkAddressesNull() {
                return this.IsNull(this.tableGroupAddresses.LinkAddressesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLinkAddressesNull() {
                this[this.tableGroupAddresses.LinkAddressesColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Scenes that use this group address, through the relation that
            /// ScenesRow.GroupAddressesRow reads from the child side. Returns an empty array when
            /// the relation is absent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ScenesRow[] GetScenesRows() {
                if ((this.Table.ChildRelations["FK__Scenes__000000000000055A"] == null)) {
                    return new ScenesRow[0];
                }
                else {
                    return ((ScenesRow[])(base.GetChildRows(this.Table.ChildRelations["FK__Scenes__000000000000055A"])));
                }
            }
            
            /// <summary>
            /// Log entries for this group address, through the same relation name as
            /// LogsRow.GroupAddressesRow. An empty array means either no relation or no entries.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LogsRow[] GetLogsRows() {
                if ((this.Table.ChildRelations["FK__Logs__00000000000002F8"] == null)) {
                    return new LogsRow[0];
                }
                else {
                    return ((LogsRow[])(base.GetChildRows(this.Table.ChildRelations["FK__Logs__00000000000002F8"])));
                }
            }
            
            /// <summary>
            /// Link rows to communication objects, through the relation that
            /// CommObjects_GroupAddressesRow.GroupAddressesRow uses as its parent relation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommObjects_GroupAddressesRow[] GetCommObjects_GroupAddressesRows() {
                if ((this.Table.ChildRelations["FK__CommObjects_GroupAddresses__000000000000009B"] == null)) {
                    return new CommObjects_GroupAddressesRow[0];
                }
                else {
                    return ((CommObjects_GroupAddressesRow[])(base.GetChildRows(this.Table.ChildRelations["FK__CommObjects_GroupAddresses__000000000000009B"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class PropertiesRow : global::System.Data.DataRow {
            /// <summary>
            /// Typed table cached once by the constructor.
            /// </summary>
            private PropertiesDataTable tableProperties;
            
            /// <summary>
            /// Casts Table; throws InvalidCastException if the owning table is not a
            /// PropertiesDataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PropertiesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableProperties = ((PropertiesDataTable)(this.Table));
            }
            
            /// <summary>
            /// Read by unboxing with no DBNull guard.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Property {
                get {
                    return ((int)(this[this.tableProperties.PropertyColumn]));
                }
                set {
                    this[this.tableProperties.PropertyColumn] = value;
                }
            }
            
            /// <summary>
            /// Plain int; the ControlsRow property below reaches the owning control through a
            /// relation instead of reading this value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Control {
                get {
                    return ((int)(this[this.tableProperties.ControlColumn]));
                }
                set {
                    this[this.tableProperties.ControlColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableProperties.NameColumn]));
                }
                set {
                    this[this.tableProperties.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// Non-nullable string; DBNull throws InvalidCastException on the cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DataType {
                get {
                    return ((string)(this[this.tableProperties.DataTypeColumn]));
                }
                set {
                    this[this.tableProperties.DataTypeColumn] = value;
                }
            }
            
            /// <summary>
            /// Unlike the other nullable getters, Value returns null for a DBNull cell instead of
            /// throwing. Callers can test the string for null, and IsValueNull still tells DBNull
            /// apart from a stored value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Value {
                get {
                    if (this.IsValueNull()) return default(string);
                    return ((string)(this[this.tableProperties.ValueColumn]));
                }
                set {
                    this[this.tableProperties.ValueColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable byte array; DBNull is rethrown as StrongTypingException, so check
            /// IsImageNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] Image {
                get {
                    try {
                        return ((byte[])(this[this.tableProperties.ImageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Image\' in table \'Properties\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableProperties.ImageColumn] = value;
                }
            }
            
            /// <summary>
            /// Owning control through the named relation. Null is returned when no parent row
            /// matches. The setter calls SetParentRow to point this property at another control.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ControlsRow ControlsRow {
                get {
                    return ((ControlsRow)(this.GetParentRow(this.Table.ParentRelations["FK__Properties__000000000000029F"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK__Properties__000000000000029F"]);
                }
            }
            
            /// <summary>
            /// Guard for Value; here the getter already returns null, so this mostly separates
            /// DBNull from other reads.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValueNull() {
                return this.IsNull(this.tableProperties.ValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetValueNull() {
                this[this.tableProperties.ValueColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for Image, whose getter throws on DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsImageNull() {
                return this.IsNull(this.tableProperties.ImageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetImageNull() {
                this[this.tableProperties.ImageColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class LogsRow : global::System.Data.DataRow {
            /// <summary>
            /// Typed table cached once by the constructor.
            /// </summary>
            private LogsDataTable tableLogs;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LogsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableLogs = ((LogsDataTable)(this.Table));
            }
            
            /// <summary>
            /// Read by unboxing; no null pair exists for any column of this row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Log {
                get {
                    return ((int)(this[this.tableLogs.LogColumn]));
                }
                set {
                    this[this.tableLogs.LogColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int GroupAddress {
                get {
                    return ((int)(this[this.tableLogs.GroupAddressColumn]));
                }
                set {
                    this[this.tableLogs.GroupAddressColumn] = value;
                }
            }
            
            /// <summary>
            /// Non-nullable here, while GroupAddressesRow.TimeStamp is nullable. A DBNull in this
            /// cell throws InvalidCastException directly, not StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Timestamp {
                get {
                    return ((global::System.DateTime)(this[this.tableLogs.TimestampColumn]));
                }
                set {
                    this[this.tableLogs.TimestampColumn] = value;
                }
            }
            
            /// <summary>
            /// Non-nullable string cast with no guard.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Value {
                get {
                    return ((string)(this[this.tableLogs.ValueColumn]));
                }
                set {
                    this[this.tableLogs.ValueColumn] = value;
                }
            }
            
            /// <summary>
            /// Parent group address through the relation that GroupAddressesRow.GetLogsRows uses
            /// from the other side. Returns null when no parent matches.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GroupAddressesRow GroupAddressesRow {
                get {
                    return ((GroupAddressesRow)(this.GetParentRow(this.Table.ParentRelations["FK__Logs__00000000000002F8"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK__Logs__00000000000002F8"]);
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ScenesRow : global::System.Data.DataRow {
            /// <summary>
            /// Typed table cached once by the constructor.
            /// </summary>
            private ScenesDataTable tableScenes;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ScenesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableScenes = ((ScenesDataTable)(this.Table));
            }
            
            /// <summary>
            /// Read by unboxing; a DBNull cell throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Scene {
                get {
                    return ((int)(this[this.tableScenes.SceneColumn]));
                }
                set {
                    this[this.tableScenes.SceneColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int GroupAddress {
                get {
                    return ((int)(this[this.tableScenes.GroupAddressColumn]));
                }
                set {
                    this[this.tableScenes.GroupAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Value {
                get {
                    return ((string)(this[this.tableScenes.ValueColumn]));
                }
                set {
                    this[this.tableScenes.ValueColumn] = value;
                }
            }
            
            /// <summary>
            /// Plain int for the control; ControlsRow below resolves the parent through a relation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Control {
                get {
                    return ((int)(this[this.tableScenes.ControlColumn]));
                }
                set {
                    this[this.tableScenes.ControlColumn] = value;
                }
            }
            
            /// <summary>
            /// Non-nullable int read by unboxing; a DBNull delay throws InvalidCastException
            /// instead of defaulting to 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DelayInSec {
                get {
                    return ((int)(this[this.tableScenes.DelayInSecColumn]));
                }
                set {
                    this[this.tableScenes.DelayInSecColumn] = value;
                }
            }
            
            /// <summary>
            /// A scene row has two parents, a control and a group address. This one resolves the
            /// control through its own relation and returns null when none matches.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ControlsRow ControlsRow {
                get {
                    return ((ControlsRow)(this.GetParentRow(this.Table.ParentRelations["FK__Scenes__0000000000000637"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK__Scenes__0000000000000637"]);
                }
            }
            
            /// <summary>
            /// Parent group address through the relation that GroupAddressesRow.GetScenesRows walks
            /// from the parent side.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GroupAddressesRow GroupAddressesRow {
                get {
                    return ((GroupAddressesRow)(this.GetParentRow(this.Table.ParentRelations["FK__Scenes__000000000000055A"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK__Scenes__000000000000055A"]);
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DbPropertiesRow : global::System.Data.DataRow {
            /// <summary>
            /// Typed table cached once by the constructor.
            /// </summary>
            private DbPropertiesDataTable tableDbProperties;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DbPropertiesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDbProperties = ((DbPropertiesDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DbProperty {
                get {
                    return ((int)(this[this.tableDbProperties.DbPropertyColumn]));
                }
                set {
                    this[this.tableDbProperties.DbPropertyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableDbProperties.NameColumn]));
                }
                set {
                    this[this.tableDbProperties.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DataType {
                get {
                    return ((string)(this[this.tableDbProperties.DataTypeColumn]));
                }
                set {
                    this[this.tableDbProperties.DataTypeColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable string that throws StrongTypingException on DBNull, unlike
            /// PropertiesRow.Value, which returns null. Code moved between the two row types must
            /// adjust its null handling.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Value {
                get {
                    try {
                        return ((string)(this[this.tableDbProperties.ValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Value\' in table \'DbProperties\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDbProperties.ValueColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable byte array; check IsImageNull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] Image {
                get {
                    try {
                        return ((byte[])(this[this.tableDbProperties.ImageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Image\' in table \'DbProperties\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDbProperties.ImageColumn] = value;
                }
            }
            
            /// <summary>
            /// Guard for Value, which throws on DBNull here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValueNull() {
                return this.IsNull(this.tableDbProperties.ValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetValueNull() {
                this[this.tableDbProperties.ValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsImageNull() {
                return this.IsNull(this.tableDbProperties.ImageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetImageNull() {
                this[this.tableDbProperties.ImageColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SoundsRow : global::System.Data.DataRow {
            /// <summary>
            /// Typed table cached once by the constructor.
            /// </summary>
            private SoundsDataTable tableSounds;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SoundsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSounds = ((SoundsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Sound {
                get {
                    return ((int)(this[this.tableSounds.SoundColumn]));
                }
                set {
                    this[this.tableSounds.SoundColumn] = value;
                }
            }
            
            /// <summary>
            /// When the cell is DBNull the getter returns the text "(Empty)" instead of throwing. A
            /// stored name that is literally "(Empty)" reads the same, so use IsNameNull to tell
            /// the two apart. Writing the returned placeholder back stores it as real text, and
            /// IsNameNull then reports false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    if (this.IsNameNull()) return "(Empty)";
                    return ((string)(this[this.tableSounds.NameColumn]));
                }
                set {
                    this[this.tableSounds.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable byte array; DBNull becomes StrongTypingException, so check IsDataNull
            /// first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] Data {
                get {
                    try {
                        return ((byte[])(this[this.tableSounds.DataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Data\' in table \'Sounds\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSounds.DataColumn] = value;
                }
            }
            
            /// <summary>
            /// The only reliable test for a missing name, since the Name getter hides DBNull behind
            /// a placeholder.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableSounds.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableSounds.NameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for Data.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDataNull() {
                return this.IsNull(this.tableSounds.DataColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDataNull() {
                this[this.tableSounds.DataColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ControlsRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// Row whose change the event reports.
            /// </summary>
            private ControlsRow eventRow;
            
            /// <summary>
            /// DataRowAction value telling which kind of change was made to eventRow.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;
        }
    }
}
