namespace Client {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class KnxDataSet : global::System.Data.DataSet {

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "KnxDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/KnxDataSet.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableControls = new ControlsDataTable();
            base.Tables.Add(this.tableControls);
            this.tableControlTypes = new ControlTypesDataTable();
            base.Tables.Add(this.tableControlTypes);
            this.tablePages = new PagesDataTable();
            base.Tables.Add(this.tablePages);
            this.tableCommObjects = new CommObjectsDataTable();
            base.Tables.Add(this.tableCommObjects);
            this.tableCommObjects_GroupAddresses = new CommObjects_GroupAddressesDataTable();
            base.Tables.Add(this.tableCommObjects_GroupAddresses);
            this.tableGroupAddresses = new GroupAddressesDataTable();
            base.Tables.Add(this.tableGroupAddresses);
            this.tableProperties = new PropertiesDataTable();
            base.Tables.Add(this.tableProperties);
            this.tableLogs = new LogsDataTable();
            base.Tables.Add(this.tableLogs);
            this.tableScenes = new ScenesDataTable();
            base.Tables.Add(this.tableScenes);
            this.tableDbProperties = new DbPropertiesDataTable();
            base.Tables.Add(this.tableDbProperties);
            this.tableSounds = new SoundsDataTable();
            base.Tables.Add(this.tableSounds);
            this.relationFK__Controls__0000000000000061 = new global::System.Data.DataRelation("FK__Controls__0000000000000061", new global::System.Data.DataColumn[] {
                        this.tableCommObjects.CommObjectColumn}, new global::System.Data.DataColumn[] {
                        this.tableControls.CommObjectColumn}, false);
            this.tableControls.Constraints.Add(new global::System.Data.ForeignKeyConstraint("FK__Controls__0000000000000061", new global::System.Data.DataColumn[] {
                            this.tableCommObjects.CommObjectColumn}, new global::System.Data.DataColumn[] {
                            this.tableControls.CommObjectColumn}));
            ((global::System.Data.ForeignKeyConstraint)(this.tableControls.Constraints["FK__Controls__0000000000000061"])).AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            ((global::System.Data.ForeignKeyConstraint)(this.tableControls.Constraints["FK__Controls__0000000000000061"])).DeleteRule = global::System.Data.Rule.SetNull;
            ((global::System.Data.ForeignKeyConstraint)(this.tableControls.Constraints["FK__Controls__0000000000000061"])).UpdateRule = global::System.Data.Rule.Cascade;
            this.relationPages_Controls = new global::System.Data.DataRelation("Pages_Controls", new global::System.Data.DataColumn[] {
                        this.tablePages.PageColumn}, new global::System.Data.DataColumn[] {
                        this.tableControls.PageColumn}, false);
            this.tableControls.Constraints.Add(new global::System.Data.ForeignKeyConstraint("Pages_Controls", new global::System.Data.DataColumn[] {
                            this.tablePages.PageColumn}, new global::System.Data.DataColumn[] {
                            this.tableControls.PageColumn}));
            ((global::System.Data.ForeignKeyConstraint)(this.tableControls.Constraints["Pages_Controls"])).AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            ((global::System.Data.ForeignKeyConstraint)(this.tableControls.Constraints["Pages_Controls"])).DeleteRule = global::System.Data.Rule.Cascade;
            ((global::System.Data.ForeignKeyConstraint)(this.tableControls.Constraints["Pages_Controls"])).UpdateRule = global::System.Data.Rule.Cascade;
            this.relationControlTypes_Controls = new global::System.Data.DataRelation("ControlTypes_Controls", new global::System.Data.DataColumn[] {
                        this.tableControlTypes.ControlTypeColumn}, new global::System.Data.DataColumn[] {
                        this.tableControls.ControlTypeColumn}, false);
            this.tableControls.Constraints.Add(new global::System.Data.ForeignKeyConstraint("ControlTypes_Controls", new global::System.Data.DataColumn[] {
                            this.tableControlTypes.ControlTypeColumn}, new global::System.Data.DataColumn[] {
                            this.tableControls.ControlTypeColumn}));
            ((global::System.Data.ForeignKeyConstraint)(this.tableControls.Constraints["ControlTypes_Controls"])).AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            ((global::System.Data.ForeignKeyConstraint)(this.tableControls.Constraints["ControlTypes_Controls"])).DeleteRule = global::System.Data.Rule.Cascade;
            ((global::System.Data.ForeignKeyConstraint)(this.tableControls.Constraints["ControlTypes_Controls"])).UpdateRule = global::System.Data.Rule.Cascade;
            this.relationFK__CommObjects_GroupAddresses__000000000000009B = new global::System.Data.DataRelation("FK__CommObjects_GroupAddresses__000000000000009B", new global::System.Data.DataColumn[] {
                        this.tableGroupAddresses.GroupAddressColumn}, new global::System.Data.DataColumn[] {
                        this.tableCommObjects_GroupAddresses.GroupAddressColumn}, false);
            this.tableCommObjects_GroupAddresses.Constraints.Add(new global::System.Data.ForeignKeyConstraint("FK__CommObjects_GroupAddresses__000000000000009B", new global::System.Data.DataColumn[] {
                            this.tableGroupAddresses.GroupAddressColumn}, new global::System.Data.DataColumn[] {
                            this.tableCommObjects_GroupAddresses.GroupAddressColumn}));
            ((global::System.Data.ForeignKeyConstraint)(this.tableCommObjects_GroupAddresses.Constraints["FK__CommObjects_GroupAddresses__000000000000009B"])).AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            ((global::System.Data.ForeignKeyConstraint)(this.tableCommObjects_GroupAddresses.Constraints["FK__CommObjects_GroupAddresses__000000000000009B"])).DeleteRule = global::System.Data.Rule.Cascade;
            ((global::System.Data.ForeignKeyConstraint)(this.tableCommObjects_GroupAddresses.Constraints["FK__CommObjects_GroupAddresses__000000000000009B"])).UpdateRule = global::System.Data.Rule.Cascade;
            this.relationFK__CommObjects_GroupAddresses__0000000000000097 = new global::System.Data.DataRelation("FK__CommObjects_GroupAddresses__0000000000000097", new global::System.Data.DataColumn[] {
                        this.tableCommObjects.CommObjectColumn}, new global::System.Data.DataColumn[] {
                        this.tableCommObjects_GroupAddresses.CommObjectColumn}, false);
            this.tableCommObjects_GroupAddresses.Constraints.Add(new global::System.Data.ForeignKeyConstraint("FK__CommObjects_GroupAddresses__0000000000000097", new global::System.Data.DataColumn[] {
                            this.tableCommObjects.CommObjectColumn}, new global::System.Data.DataColumn[] {
                            this.tableCommObjects_GroupAddresses.CommObjectColumn}));
            ((global::System.Data.ForeignKeyConstraint)(this.tableCommObjects_GroupAddresses.Constraints["FK__CommObjects_GroupAddresses__0000000000000097"])).AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            ((global::System.Data.ForeignKeyConstraint)(this.tableCommObjects_GroupAddresses.Constraints["FK__CommObjects_GroupAddresses__0000000000000097"])).DeleteRule = global::System.Data.Rule.Cascade;
            ((global::System.Data.ForeignKeyConstraint)(this.tableCommObjects_GroupAddresses.Constraints["FK__CommObjects_GroupAddresses__0000000000000097"])).UpdateRule = global::System.Data.Rule.Cascade;
            this.relationFK__Properties__000000000000029F = new global::System.Data.DataRelation("FK__Properties__000000000000029F", new global::System.Data.DataColumn[] {
                        this.tableControls.ControlColumn}, new global::System.Data.DataColumn[] {
                        this.tableProperties.ControlColumn}, false);
            this.tableProperties.Constraints.Add(new global::System.Data.ForeignKeyConstraint("FK__Properties__000000000000029F", new global::System.Data.DataColumn[] {
                            this.tableControls.ControlColumn}, new global::System.Data.DataColumn[] {
                            this.tableProperties.ControlColumn}));
            ((global::System.Data.ForeignKeyConstraint)(this.tableProperties.Constraints["FK__Properties__000000000000029F"])).AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            ((global::System.Data.ForeignKeyConstraint)(this.tableProperties.Constraints["FK__Properties__000000000000029F"])).DeleteRule = global::System.Data.Rule.Cascade;
            ((global::System.Data.ForeignKeyConstraint)(this.tableProperties.Constraints["FK__Properties__000000000000029F"])).UpdateRule = global::System.Data.Rule.Cascade;
            this.relationFK__Logs__00000000000002F8 = new global::System.Data.DataRelation("FK__Logs__00000000000002F8", new global::System.Data.DataColumn[] {
                        this.tableGroupAddresses.GroupAddressColumn}, new global::System.Data.DataColumn[] {
                        this.tableLogs.GroupAddressColumn}, false);
            this.tableLogs.Constraints.Add(new global::System.Data.ForeignKeyConstraint("FK__Logs__00000000000002F8", new global::System.Data.DataColumn[] {
                            this.tableGroupAddresses.GroupAddressColumn}, new global::System.Data.DataColumn[] {
                            this.tableLogs.GroupAddressColumn}));
            ((global::System.Data.ForeignKeyConstraint)(this.tableLogs.Constraints["FK__Logs__00000000000002F8"])).AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            ((global::System.Data.ForeignKeyConstraint)(this.tableLogs.Constraints["FK__Logs__00000000000002F8"])).DeleteRule = global::System.Data.Rule.Cascade;
            ((global::System.Data.ForeignKeyConstraint)(this.tableLogs.Constraints["FK__Logs__00000000000002F8"])).UpdateRule = global::System.Data.Rule.Cascade;
            this.relationFK__Scenes__0000000000000637 = new global::System.Data.DataRelation("FK__Scenes__0000000000000637", new global::System.Data.DataColumn[] {
                        this.tableControls.ControlColumn}, new global::System.Data.DataColumn[] {
                        this.tableScenes.ControlColumn}, false);
            this.tableScenes.Constraints.Add(new global::System.Data.ForeignKeyConstraint("FK__Scenes__0000000000000637", new global::System.Data.DataColumn[] {
                            this.tableControls.ControlColumn}, new global::System.Data.DataColumn[] {
                            this.tableScenes.ControlColumn}));
            ((global::System.Data.ForeignKeyConstraint)(this.tableScenes.Constraints["FK__Scenes__0000000000000637"])).AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            ((global::System.Data.ForeignKeyConstraint)(this.tableScenes.Constraints["FK__Scenes__0000000000000637"])).DeleteRule = global::System.Data.Rule.Cascade;
            ((global::System.Data.ForeignKeyConstraint)(this.tableScenes.Constraints["FK__Scenes__0000000000000637"])).UpdateRule = global::System.Data.Rule.Cascade;
            this.relationFK__Scenes__000000000000055A = new global::System.Data.DataRelation("FK__Scenes__000000000000055A", new global::System.Data.DataColumn[] {
                        this.tableGroupAddresses.GroupAddressColumn}, new global::System.Data.DataColumn[] {
                        this.tableScenes.GroupAddressColumn}, false);
            this.tableScenes.Constraints.Add(new global::System.Data.ForeignKeyConstraint("FK__Scenes__000000000000055A", new global::System.Data.DataColumn[] {
                            this.tableGroupAddresses.GroupAddressColumn}, new global::System.Data.DataColumn[] {
                            this.tableScenes.GroupAddressColumn}));
            ((global::System.Data.ForeignKeyConstraint)(this.tableScenes.Constraints["FK__Scenes__000000000000055A"])).AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            ((global::System.Data.ForeignKeyConstraint)(this.tableScenes.Constraints["FK__Scenes__000000000000055A"])).DeleteRule = global::System.Data.Rule.Cascade;
            ((global::System.Data.ForeignKeyConstraint)(this.tableScenes.Constraints["FK__Scenes__000000000000055A"])).UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationFK__Controls__0000000000000061);
            this.Relations.Add(this.relationPages_Controls);
            this.Relations.Add(this.relationControlTypes_Controls);
            this.Relations.Add(this.relationFK__CommObjects_GroupAddresses__000000000000009B);
            this.Relations.Add(this.relationFK__CommObjects_GroupAddresses__0000000000000097);
            this.Relations.Add(this.relationFK__Properties__000000000000029F);
            this.Relations.Add(this.relationFK__Logs__00000000000002F8);
            this.Relations.Add(this.relationFK__Scenes__0000000000000637);
            this.Relations.Add(this.relationFK__Scenes__000000000000055A);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeControls() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeControlTypes() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializePages() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeCommObjects() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeCommObjects_GroupAddresses() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeGroupAddresses() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeProperties() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeLogs() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeScenes() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeDbProperties() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeSounds() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            KnxDataSet ds = new KnxDataSet();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            if (xs.Contains(dsSchema.TargetNamespace)) {
                global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                try {
                    global::System.Xml.Schema.XmlSchema schema = null;
                    dsSchema.Write(s1);
                    for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                        schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                        s2.SetLength(0);
                        schema.Write(s2);
                        if ((s1.Length == s2.Length)) {
                            s1.Position = 0;
                            s2.Position = 0;
                            for (; ((s1.Position != s1.Length) 
                                        && (s1.ReadByte() == s2.ReadByte())); ) {
                                ;
                            }
                            if ((s1.Position == s1.Length)) {
                                return type;
                            }
                        }
                    }
                }
                finally {
                    if ((s1 != null)) {
                        s1.Close();
                    }
                    if ((s2 != null)) {
                        s2.Close();
                    }
                }
            }
            xs.Add(dsSchema);
            return type;
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ControlsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnControl;
            
            private global::System.Data.DataColumn columnPage;
            
            private global::System.Data.DataColumn columnControlType;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnX;
            
            private global::System.Data.DataColumn columnY;
            
            private global::System.Data.DataColumn columnCommObject;
            
            private global::System.Data.DataColumn columnHeight;
            
            private global::System.Data.DataColumn columnWidth;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ControlsDataTable() {
                this.TableName = "Controls";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ControlsDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected ControlsDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ControlColumn {
                get {
                    return this.columnControl;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PageColumn {
                get {
                    return this.columnPage;
                }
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
            public global::System.Data.DataColumn XColumn {
                get {
                    return this.columnX;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn YColumn {
                get {
                    return this.columnY;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CommObjectColumn {
                get {
                    return this.columnCommObject;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HeightColumn {
                get {
                    return this.columnHeight;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn WidthColumn {
                get {
                    return this.columnWidth;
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
            public ControlsRow this[int index] {
                get {
                    return ((ControlsRow)(this.Rows[index]));
                }
            }
            
            public event ControlsRowChangeEventHandler ControlsRowChanging;
            
            public event ControlsRowChangeEventHandler ControlsRowChanged;
            
            public event ControlsRowChangeEventHandler ControlsRowDeleting;
            
            public event ControlsRowChangeEventHandler ControlsRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddControlsRow(ControlsRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ControlsRow AddControlsRow(PagesRow parentPagesRowByPages_Controls, ControlTypesRow parentControlTypesRowByControlTypes_Controls, string Name, int X, int Y, CommObjectsRow parentCommObjectsRowByFK__Controls__0000000000000061, int Height, int Width) {
                ControlsRow rowControlsRow = ((ControlsRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        null,
                        null,
                        Name,
                        X,
                        Y,
                        null,
                        Height,
                        Width};
                if ((parentPagesRowByPages_Controls != null)) {
                    columnValuesArray[1] = parentPagesRowByPages_Controls[0];
                }
                if ((parentControlTypesRowByControlTypes_Controls != null)) {
                    columnValuesArray[2] = parentControlTypesRowByControlTypes_Controls[0];
                }
                if ((parentCommObjectsRowByFK__Controls__0000000000000061 != null)) {
                    columnValuesArray[6] = parentCommObjectsRowByFK__Controls__0000000000000061[0];
                }
                rowControlsRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowControlsRow);
                return rowControlsRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ControlsRow FindByControl(int Control) {
                return ((ControlsRow)(this.Rows.Find(new object[] {
                            Control})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ControlsDataTable cln = ((ControlsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ControlsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnControl = base.Columns["Control"];
                this.columnPage = base.Columns["Page"];
                this.columnControlType = base.Columns["ControlType"];
                this.columnName = base.Columns["Name"];
                this.columnX = base.Columns["X"];
                this.columnY = base.Columns["Y"];
                this.columnCommObject = base.Columns["CommObject"];
                this.columnHeight = base.Columns["Height"];
                this.columnWidth = base.Columns["Width"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnControl = new global::System.Data.DataColumn("Control", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnControl);
                this.columnPage = new global::System.Data.DataColumn("Page", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPage);
                this.columnControlType = new global::System.Data.DataColumn("ControlType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnControlType);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnX = new global::System.Data.DataColumn("X", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnX);
                this.columnY = new global::System.Data.DataColumn("Y", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnY);
                this.columnCommObject = new global::System.Data.DataColumn("CommObject", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCommObject);
                this.columnHeight = new global::System.Data.DataColumn("Height", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHeight);
                this.columnWidth = new global::System.Data.DataColumn("Width", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWidth);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnControl}, true));
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint2", new global::System.Data.DataColumn[] {
                                this.columnName}, false));
                this.columnControl.AutoIncrement = true;
                this.columnControl.AllowDBNull = false;
                this.columnControl.ReadOnly = true;
                this.columnControl.Unique = true;
                this.columnPage.AllowDBNull = false;
                this.columnControlType.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnName.Unique = true;
                this.columnName.MaxLength = 255;
                this.columnX.AllowDBNull = false;
                this.columnY.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ControlsRow NewControlsRow() {
                return ((ControlsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ControlsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ControlsRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ControlsRowChanged != null)) {
                    this.ControlsRowChanged(this, new ControlsRowChangeEvent(((ControlsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ControlsRowChanging != null)) {
                    this.ControlsRowChanging(this, new ControlsRowChangeEvent(((ControlsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ControlsRowDeleted != null)) {
                    this.ControlsRowDeleted(this, new ControlsRowChangeEvent(((ControlsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ControlsRowDeleting != null)) {
                    this.ControlsRowDeleting(this, new ControlsRowChangeEvent(((ControlsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveControlsRow(ControlsRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}

#pragma warning restore 1591
