#pragma warning disable 1591

namespace ErgoiOS.KnxDataSetTableAdapters {
    using System.Data.SQLite;
    using Client.KnxDataSetTableAdapters;
    
    
    // The same typed TableAdapters as Client.KnxDataSetTableAdapters, over System.Data.SQLite (.sqlite projects).
    
    public partial class DbPropertiesTableAdapter : KnxTableAdapter<Client.KnxDataSet.DbPropertiesDataTable, SQLiteConnection, SQLiteCommand, SQLiteDataAdapter> {
    }
    
    public partial class ControlTypesTableAdapter : KnxTableAdapter<Client.KnxDataSet.ControlTypesDataTable, SQLiteConnection, SQLiteCommand, SQLiteDataAdapter> {
    }
    
    public partial class PagesTableAdapter : KnxTableAdapter<Client.KnxDataSet.PagesDataTable, SQLiteConnection, SQLiteCommand, SQLiteDataAdapter> {
    }
    
    public partial class CommObjectsTableAdapter : KnxTableAdapter<Client.KnxDataSet.CommObjectsDataTable, SQLiteConnection, SQLiteCommand, SQLiteDataAdapter> {
    }
    
    public partial class ControlsTableAdapter : KnxTableAdapter<Client.KnxDataSet.ControlsDataTable, SQLiteConnection, SQLiteCommand, SQLiteDataAdapter> {
    }
    
    public partial class PropertiesTableAdapter : KnxTableAdapter<Client.KnxDataSet.PropertiesDataTable, SQLiteConnection, SQLiteCommand, SQLiteDataAdapter> {
    }
    
    public partial class GroupAddressesTableAdapter : KnxTableAdapter<Client.KnxDataSet.GroupAddressesDataTable, SQLiteConnection, SQLiteCommand, SQLiteDataAdapter> {
    }
    
    public partial class CommObjects_GroupAddressesTableAdapter : KnxTableAdapter<Client.KnxDataSet.CommObjects_GroupAddressesDataTable, SQLiteConnection, SQLiteCommand, SQLiteDataAdapter> {
    }
    
    public partial class LogsTableAdapter : KnxTableAdapter<Client.KnxDataSet.LogsDataTable, SQLiteConnection, SQLiteCommand, SQLiteDataAdapter> {
    }
    
    public partial class ScenesTableAdapter : KnxTableAdapter<Client.KnxDataSet.ScenesDataTable, SQLiteConnection, SQLiteCommand, SQLiteDataAdapter> {
    }
    
    public partial class SoundsTableAdapter : KnxTableAdapter<Client.KnxDataSet.SoundsDataTable, SQLiteConnection, SQLiteCommand, SQLiteDataAdapter> {
    }
}

#pragma warning restore 1591
