/*
 * Holds the program's lookup data as a DataSet with four typed tables: unit categories, units of
 * measure, test standards and suppression agents. Each table takes its columns as alternating name
 * and type arguments to a shared generic base. It creates its own row class through
 * NewRowFromBuilder, and each row reads its columns through cast getters. A single relation ties
 * each unit to its category by name. The tables are made with the data set and never replaced, so
 * the properties always return the same instances.
 */
using System;
using System.Data;

namespace NorraDex.Data
{
    /// <summary>
    /// The program's data set: units of measure, test standards and suppression agents, read from
    /// xml\AllData.xml. Each typed table creates its own typed rows, so the tables can be queried
    /// with LINQ.
    /// </summary>
    public class NorraDexDS : DataSet
    {
        /// <summary>
        /// Made once here and handed out as they are by the properties below; loading data fills
        /// these same instances.
        /// </summary>
        private UnitOfMeasureCategoryDataTable _UnitOfMeasureCategory = new UnitOfMeasureCategoryDataTable();
        private UnitOfMeasureDataTable _UnitOfMeasure = new UnitOfMeasureDataTable();
        private TestStandardDataTable _TestStandard = new TestStandardDataTable();
        private SupressionAgentDataTable _SupressionAgent = new SupressionAgentDataTable();

        public NorraDexDS()
        {
            DataSetName = "NorraDexDS";
            // Tables must be in the data set before the relation is added, because a relation's
            // columns have to belong to tables of the same DataSet.
            Tables.Add(_UnitOfMeasureCategory);
            Tables.Add(_UnitOfMeasure);
            Tables.Add(_TestStandard);
            // The relation below is added with its constraints, so category names must be unique
            // and every unit's Category must match an existing category name or be empty.
            Tables.Add(_SupressionAgent);
            // Each unit names its category by the category's Name.
            Relations.Add("UnitOfMeasureCategory_UnitOfMeasure",
                _UnitOfMeasureCategory.Columns["Name"], _UnitOfMeasure.Columns["Category"]);
        }

        public UnitOfMeasureCategoryDataTable UnitOfMeasureCategory
        {
            get { return _UnitOfMeasureCategory; }
        }

        public UnitOfMeasureDataTable UnitOfMeasure
        {
            get { return _UnitOfMeasure; }
        }

        public TestStandardDataTable TestStandard
        {
            get { return _TestStandard; }
        }

        public SupressionAgentDataTable SupressionAgent
        {
            get { return _SupressionAgent; }
        }

        /// <summary>
        /// A table whose rows are of type TRow, with the named columns of the given types.
        /// </summary>
        public abstract class NorraDexDataTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            /// <summary>
            /// namesAndTypes alternates column name and column type, e.g. ("Name", typeof(string),
            /// "Category", typeof(string)) adds two columns. An odd count fails on the missing type
            /// at i + 1, and a misplaced argument fails its cast.
            /// </summary>
            protected NorraDexDataTable(string tableName, params object[] namesAndTypes)
            {
                TableName = tableName;
                // Columns are added in argument order, so each table's column order is the order
                // of its constructor's arguments.
                for (int i = 0; i < namesAndTypes.Length; i += 2)
                {
                    Columns.Add((string)namesAndTypes[i], (Type)namesAndTypes[i + 1]);
                }
            }

            /// <summary>
            /// Together with each subclass's NewRowFromBuilder, this makes the rows the table
            /// creates of type TRow, so TypedTableBase can hand them out as TRow when the table is
            /// enumerated or queried.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(TRow);
            }
        }

        public class UnitOfMeasureCategoryDataTable : NorraDexDataTable<UnitOfMeasureCategoryRow>
        {
            /// <summary>
            /// A single string column; its values are the parent keys of the category relation.
            /// </summary>
            public UnitOfMeasureCategoryDataTable() : base("UnitOfMeasureCategory", "Name", typeof(string)) { }

            /// <summary>
            /// Called by the DataTable whenever it needs a new row, for NewRow and for loaded data
            /// alike.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new UnitOfMeasureCategoryRow(builder);
            }
        }

        public class UnitOfMeasureDataTable : NorraDexDataTable<UnitOfMeasureRow>
        {
            /// <summary>
            /// Category holds a category's Name; it is the child column of the relation.
            /// </summary>
            public UnitOfMeasureDataTable() : base("UnitOfMeasure", "Name", typeof(string), "Category", typeof(string),
                "SequenceNumber", typeof(int), "ConversionFactor", typeof(double), "DisplayLabel", typeof(string)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new UnitOfMeasureRow(builder);
            }
        }

        public class TestStandardDataTable : NorraDexDataTable<TestStandardRow>
        {
            public TestStandardDataTable() : base("TestStandard", "ID", typeof(string), "Name", typeof(string),
                "ClassName", typeof(string), "ShowTestType", typeof(bool)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TestStandardRow(builder);
            }
        }

        public class SupressionAgentDataTable : NorraDexDataTable<SupressionAgentRow>
        {
            public SupressionAgentDataTable() : base("SupressionAgent", "Name", typeof(string), "StandardizedName", typeof(string),
                "Density20", typeof(double), "Density21", typeof(double), "SpecificVolumeConstant", typeof(double),
                "SpecificVolumeTemperatureFactor", typeof(double), "NominalConcentration", typeof(double),
                "SpecificVolumeUOMCategoryName", typeof(string)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SupressionAgentRow(builder);
            }
        }

        public class UnitOfMeasureCategoryRow : DataRow
        {
            /// <summary>
            /// Internal, so these rows are made only through their table's NewRowFromBuilder.
            /// </summary>
            internal UnitOfMeasureCategoryRow(DataRowBuilder builder) : base(builder) { }

            public string Name
            {
                // Each getter casts the stored field, so a field holding DBNull makes the cast
                // throw instead of returning null.
                get { return (string)this["Name"]; }
            }
        }

        public class UnitOfMeasureRow : DataRow
        {
            internal UnitOfMeasureRow(DataRowBuilder builder) : base(builder) { }

            public string Name
            {
                get { return (string)this["Name"]; }
            }

            public string Category
            {
                get { return (string)this["Category"]; }
            }

            public int SequenceNumber
            {
                // The value is unboxed, so the column must hold an int, which the table's typed
                // column ensures.
                get { return (int)this["SequenceNumber"]; }
            }

            public double ConversionFactor
            {
                get { return (double)this["ConversionFactor"]; }
            }

            public string DisplayLabel
            {
                get { return (string)this["DisplayLabel"]; }
            }

            public UnitOfMeasureCategoryRow UnitOfMeasureCategoryRow
            {
                // Follows the relation by its name from the constructor; returns null when no
                // category row has this unit's Category.
                get { return (UnitOfMeasureCategoryRow)GetParentRow("UnitOfMeasureCategory_UnitOfMeasure"); }
            }
        }

        public class TestStandardRow : DataRow
        {
            internal TestStandardRow(DataRowBuilder builder) : base(builder) { }

            public string ID
            {
                get { return (string)this["ID"]; }
            }

            public string Name
            {
                get { return (string)this["Name"]; }
            }

            public string ClassName
            {
                get { return (string)this["ClassName"]; }
            }

            public bool ShowTestType
            {
                // The column is typed bool, so the value unboxes directly; DBNull throws here as
                // well.
                get { return (bool)this["ShowTestType"]; }
            }
        }

        public class SupressionAgentRow : DataRow
        {
            internal SupressionAgentRow(DataRowBuilder builder) : base(builder) { }

            public string Name
            {
                get { return (string)this["Name"]; }
            }

            public string StandardizedName
            {
                get { return (string)this["StandardizedName"]; }
            }

            public double Density20
            {
                get { return (double)this["Density20"]; }
            }

            public double Density21
            {
                get { return (double)this["Density21"]; }
            }

            public double SpecificVolumeConstant
            {
                get { return (double)this["SpecificVolumeConstant"]; }
            }

            public double SpecificVolumeTemperatureFactor
            {
                get { return (double)this["SpecificVolumeTemperatureFactor"]; }
            }

            public double NominalConcentration
            {
                get { return (double)this["NominalConcentration"]; }
            }

            public string SpecificVolumeUOMCategoryName
            {
                // Holds a category name as text; the relation in the constructor links units only,
                // not this column.
                get { return (string)this["SpecificVolumeUOMCategoryName"]; }
            }
        }
    }
}
