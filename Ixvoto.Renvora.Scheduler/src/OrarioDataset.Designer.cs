using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Ixvoto.Renvora.Scheduler
{
	[Serializable]
	[DesignerCategory("code")]
	[ToolboxItem(true)]
	[XmlSchemaProvider("GetTypedDataSetSchema")]
	[XmlRoot("OrarioDataset")]
	[System.ComponentModel.Design.HelpKeyword("vs.data.DataSet")]
	[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
	public class OrarioDataset : DataSet
	{
		private StrumentoDTDataTable tableStrumentoDT;
		private RisorsaDTDataTable tableRisorsaDT;
		private TabellaDinamicaDTDataTable tableTabellaDinamicaDT;
		private DynamicDTDataTable tableDynamicDT;
		private DataRelation relationFK_StrumentoDT_RisorsaDT;
		private SchemaSerializationMode _schemaSerializationMode = SchemaSerializationMode.IncludeSchema;

		[System.Diagnostics.DebuggerNonUserCode]
		public OrarioDataset()
		{
			this.BeginInit();
			this.InitClass();
			CollectionChangeEventHandler schemaChangedHandler = new CollectionChangeEventHandler(this.SchemaChanged);
			base.Tables.CollectionChanged += schemaChangedHandler;
			base.Relations.CollectionChanged += schemaChangedHandler;
			this.EndInit();
		}

		[System.Diagnostics.DebuggerNonUserCode]
		protected OrarioDataset(SerializationInfo info, StreamingContext context) : base(info, context, false)
		{
			if (this.IsBinarySerialized(info, context))
			{
				this.InitVars(false);
				CollectionChangeEventHandler binaryChangedHandler = new CollectionChangeEventHandler(this.SchemaChanged);
				this.Tables.CollectionChanged += binaryChangedHandler;
				this.Relations.CollectionChanged += binaryChangedHandler;
				return;
			}
			string strSchema = (string)info.GetValue("XmlSchema", typeof(string));
			if (this.DetermineSchemaSerializationMode(info, context) == SchemaSerializationMode.IncludeSchema)
			{
				DataSet ds = new DataSet();
				ds.ReadXmlSchema(new XmlTextReader(new StringReader(strSchema)) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
				if (ds.Tables["StrumentoDT"] != null)
				{
					base.Tables.Add(new StrumentoDTDataTable(ds.Tables["StrumentoDT"]));
				}
				if (ds.Tables["RisorsaDT"] != null)
				{
					base.Tables.Add(new RisorsaDTDataTable(ds.Tables["RisorsaDT"]));
				}
				if (ds.Tables["TabellaDinamicaDT"] != null)
				{
					base.Tables.Add(new TabellaDinamicaDTDataTable(ds.Tables["TabellaDinamicaDT"]));
				}
				if (ds.Tables["DynamicDT"] != null)
				{
					base.Tables.Add(new DynamicDTDataTable(ds.Tables["DynamicDT"]));
				}
				this.DataSetName = ds.DataSetName;
				this.Prefix = ds.Prefix;
				this.Namespace = ds.Namespace;
				this.Locale = ds.Locale;
				this.CaseSensitive = ds.CaseSensitive;
				this.EnforceConstraints = ds.EnforceConstraints;
				this.Merge(ds, false, MissingSchemaAction.Add);
				this.InitVars();
			}
			else
			{
				this.ReadXmlSchema(new XmlTextReader(new StringReader(strSchema)) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
			}
			this.GetSerializationData(info, context);
			CollectionChangeEventHandler schemaChangedHandler = new CollectionChangeEventHandler(this.SchemaChanged);
			base.Tables.CollectionChanged += schemaChangedHandler;
			this.Relations.CollectionChanged += schemaChangedHandler;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public StrumentoDTDataTable StrumentoDT
		{
			get { return this.tableStrumentoDT; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RisorsaDTDataTable RisorsaDT
		{
			get { return this.tableRisorsaDT; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TabellaDinamicaDTDataTable TabellaDinamicaDT
		{
			get { return this.tableTabellaDinamicaDT; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DynamicDTDataTable DynamicDT
		{
			get { return this.tableDynamicDT; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override SchemaSerializationMode SchemaSerializationMode
		{
			get { return this._schemaSerializationMode; }
			set { this._schemaSerializationMode = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new DataTableCollection Tables
		{
			get { return base.Tables; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new DataRelationCollection Relations
		{
			get { return base.Relations; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeDerivedDataSet()
		{
			this.BeginInit();
			this.InitClass();
			this.EndInit();
		}

		[System.Diagnostics.DebuggerNonUserCode]
		public override DataSet Clone()
		{
			OrarioDataset cln = (OrarioDataset)base.Clone();
			cln.InitVars();
			cln.SchemaSerializationMode = this.SchemaSerializationMode;
			return cln;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		protected override bool ShouldSerializeTables()
		{
			return false;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		protected override bool ShouldSerializeRelations()
		{
			return false;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void ReadXmlSerializable(XmlReader reader)
		{
			if (this.DetermineSchemaSerializationMode(reader) == SchemaSerializationMode.IncludeSchema)
			{
				this.Reset();
				DataSet ds = new DataSet();
				ds.ReadXml(reader);
				if (ds.Tables["StrumentoDT"] != null)
				{
					base.Tables.Add(new StrumentoDTDataTable(ds.Tables["StrumentoDT"]));
				}
				if (ds.Tables["RisorsaDT"] != null)
				{
					base.Tables.Add(new RisorsaDTDataTable(ds.Tables["RisorsaDT"]));
				}
				if (ds.Tables["TabellaDinamicaDT"] != null)
				{
					base.Tables.Add(new TabellaDinamicaDTDataTable(ds.Tables["TabellaDinamicaDT"]));
				}
				if (ds.Tables["DynamicDT"] != null)
				{
					base.Tables.Add(new DynamicDTDataTable(ds.Tables["DynamicDT"]));
				}
				this.DataSetName = ds.DataSetName;
				this.Prefix = ds.Prefix;
				this.Namespace = ds.Namespace;
				this.Locale = ds.Locale;
				this.CaseSensitive = ds.CaseSensitive;
				this.EnforceConstraints = ds.EnforceConstraints;
				this.Merge(ds, false, MissingSchemaAction.Add);
				this.InitVars();
			}
			else
			{
				this.ReadXml(reader);
				this.InitVars();
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		protected override XmlSchema GetSchemaSerializable()
		{
			MemoryStream stream = new MemoryStream();
			this.WriteXmlSchema(new XmlTextWriter(stream, null));
			stream.Position = 0;
			return XmlSchema.Read(new XmlTextReader(stream), null);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal void InitVars()
		{
			this.InitVars(true);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal void InitVars(bool initTable)
		{
			this.tableStrumentoDT = (StrumentoDTDataTable)base.Tables["StrumentoDT"];
			if (initTable && this.tableStrumentoDT != null)
			{
				this.tableStrumentoDT.InitVars();
			}
			this.tableRisorsaDT = (RisorsaDTDataTable)base.Tables["RisorsaDT"];
			if (initTable && this.tableRisorsaDT != null)
			{
				this.tableRisorsaDT.InitVars();
			}
			this.tableTabellaDinamicaDT = (TabellaDinamicaDTDataTable)base.Tables["TabellaDinamicaDT"];
			if (initTable && this.tableTabellaDinamicaDT != null)
			{
				this.tableTabellaDinamicaDT.InitVars();
			}
			this.tableDynamicDT = (DynamicDTDataTable)base.Tables["DynamicDT"];
			if (initTable && this.tableDynamicDT != null)
			{
				this.tableDynamicDT.InitVars();
			}
			this.relationFK_StrumentoDT_RisorsaDT = this.Relations["FK_StrumentoDT_RisorsaDT"];
		}

		[System.Diagnostics.DebuggerNonUserCode]
		private void InitClass()
		{
			this.DataSetName = "OrarioDataset";
			this.Prefix = "";
			this.Namespace = "http://tempuri.org/OrarioDataset.xsd";
			this.EnforceConstraints = true;
			this.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
			this.tableStrumentoDT = new StrumentoDTDataTable();
			base.Tables.Add(this.tableStrumentoDT);
			this.tableRisorsaDT = new RisorsaDTDataTable();
			base.Tables.Add(this.tableRisorsaDT);
			this.tableTabellaDinamicaDT = new TabellaDinamicaDTDataTable();
			base.Tables.Add(this.tableTabellaDinamicaDT);
			this.tableDynamicDT = new DynamicDTDataTable();
			base.Tables.Add(this.tableDynamicDT);
			ForeignKeyConstraint fkc = new ForeignKeyConstraint("FK_StrumentoDT_RisorsaDT",
				new DataColumn[] { this.tableStrumentoDT.IDColumn },
				new DataColumn[] { this.tableRisorsaDT.IDStrumentoColumn });
			this.tableRisorsaDT.Constraints.Add(fkc);
			fkc.AcceptRejectRule = AcceptRejectRule.None;
			fkc.DeleteRule = Rule.Cascade;
			fkc.UpdateRule = Rule.Cascade;
			this.relationFK_StrumentoDT_RisorsaDT = new DataRelation("FK_StrumentoDT_RisorsaDT",
				new DataColumn[] { this.tableStrumentoDT.IDColumn },
				new DataColumn[] { this.tableRisorsaDT.IDStrumentoColumn }, false);
			this.Relations.Add(this.relationFK_StrumentoDT_RisorsaDT);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		private bool ShouldSerializeStrumentoDT()
		{
			return false;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		private bool ShouldSerializeRisorsaDT()
		{
			return false;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		private bool ShouldSerializeTabellaDinamicaDT()
		{
			return false;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		private bool ShouldSerializeDynamicDT()
		{
			return false;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		private void SchemaChanged(object sender, CollectionChangeEventArgs e)
		{
			if (e.Action == CollectionChangeAction.Remove)
			{
				this.InitVars();
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		public static XmlSchemaComplexType GetTypedDataSetSchema(XmlSchemaSet xs)
		{
			OrarioDataset ds = new OrarioDataset();
			XmlSchemaComplexType type = new XmlSchemaComplexType();
			XmlSchemaSequence sequence = new XmlSchemaSequence();
			xs.Add(ds.GetSchemaSerializable());
			XmlSchemaAny any = new XmlSchemaAny();
			any.Namespace = ds.Namespace;
			sequence.Items.Add(any);
			type.Particle = sequence;
			return type;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal static XmlSchemaComplexType BuildTypedTableSchema(XmlSchemaSet xs, string tableTypeName)
		{
			XmlSchemaComplexType type = new XmlSchemaComplexType();
			XmlSchemaSequence sequence = new XmlSchemaSequence();
			OrarioDataset ds = new OrarioDataset();
			xs.Add(ds.GetSchemaSerializable());
			XmlSchemaAny schemaAny = new XmlSchemaAny();
			schemaAny.Namespace = "http://www.w3.org/2001/XMLSchema";
			schemaAny.MinOccurs = 0;
			schemaAny.MaxOccurs = decimal.MaxValue;
			schemaAny.ProcessContents = XmlSchemaContentProcessing.Lax;
			sequence.Items.Add(schemaAny);
			XmlSchemaAny diffgramAny = new XmlSchemaAny();
			diffgramAny.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
			diffgramAny.MinOccurs = 1;
			diffgramAny.ProcessContents = XmlSchemaContentProcessing.Lax;
			sequence.Items.Add(diffgramAny);
			XmlSchemaAttribute namespaceAttribute = new XmlSchemaAttribute();
			namespaceAttribute.Name = "namespace";
			namespaceAttribute.FixedValue = ds.Namespace;
			type.Attributes.Add(namespaceAttribute);
			XmlSchemaAttribute tableTypeAttribute = new XmlSchemaAttribute();
			tableTypeAttribute.Name = "tableTypeName";
			tableTypeAttribute.FixedValue = tableTypeName;
			type.Attributes.Add(tableTypeAttribute);
			type.Particle = sequence;
			return type;
		}

		public delegate void StrumentoDTRowChangeEventHandler(object sender, StrumentoDTRowChangeEvent e);

		public delegate void RisorsaDTRowChangeEventHandler(object sender, RisorsaDTRowChangeEvent e);

		public delegate void TabellaDinamicaDTRowChangeEventHandler(object sender, TabellaDinamicaDTRowChangeEvent e);

		public delegate void DynamicDTRowChangeEventHandler(object sender, DynamicDTRowChangeEvent e);

		[Serializable]
		[XmlSchemaProvider("GetTypedTableSchema")]
		[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class StrumentoDTDataTable : DataTable, System.Collections.IEnumerable
		{
			private DataColumn columnID;

			[System.Diagnostics.DebuggerNonUserCode]
			public StrumentoDTDataTable()
			{
				this.TableName = "StrumentoDT";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}

			[System.Diagnostics.DebuggerNonUserCode]
			internal StrumentoDTDataTable(DataTable table)
			{
				this.TableName = table.TableName;
				if (table.CaseSensitive != table.DataSet.CaseSensitive)
				{
					this.CaseSensitive = table.CaseSensitive;
				}
				if (table.Locale.ToString() != table.DataSet.Locale.ToString())
				{
					this.Locale = table.Locale;
				}
				if (table.Namespace != table.DataSet.Namespace)
				{
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected StrumentoDTDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
			{
				this.InitVars();
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataColumn IDColumn
			{
				get { return this.columnID; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			[Browsable(false)]
			public int Count
			{
				get { return this.Rows.Count; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public StrumentoDTRow this[int index]
			{
				get { return (StrumentoDTRow)this.Rows[index]; }
			}

			public event StrumentoDTRowChangeEventHandler StrumentoDTRowChanging;

			public event StrumentoDTRowChangeEventHandler StrumentoDTRowChanged;

			public event StrumentoDTRowChangeEventHandler StrumentoDTRowDeleting;

			public event StrumentoDTRowChangeEventHandler StrumentoDTRowDeleted;

			[System.Diagnostics.DebuggerNonUserCode]
			public void AddStrumentoDTRow(StrumentoDTRow row)
			{
				this.Rows.Add(row);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public StrumentoDTRow AddStrumentoDTRow(string ID)
			{
				StrumentoDTRow rowStrumentoDTRow = (StrumentoDTRow)this.NewRow();
				rowStrumentoDTRow.ItemArray = new object[] { ID };
				this.Rows.Add(rowStrumentoDTRow);
				return rowStrumentoDTRow;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public StrumentoDTRow FindByID(string ID)
			{
				return (StrumentoDTRow)this.Rows.Find(new object[] { ID });
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public virtual System.Collections.IEnumerator GetEnumerator()
			{
				return this.Rows.GetEnumerator();
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public override DataTable Clone()
			{
				StrumentoDTDataTable cln = (StrumentoDTDataTable)base.Clone();
				cln.InitVars();
				return cln;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override DataTable CreateInstance()
			{
				return new StrumentoDTDataTable();
			}

			[System.Diagnostics.DebuggerNonUserCode]
			internal void InitVars()
			{
				this.columnID = this.Columns["ID"];
			}

			[System.Diagnostics.DebuggerNonUserCode]
			private void InitClass()
			{
				this.columnID = new DataColumn("ID", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnID);
				this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
				this.columnID.AllowDBNull = false;
				this.columnID.Unique = true;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public StrumentoDTRow NewStrumentoDTRow()
			{
				return (StrumentoDTRow)this.NewRow();
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new StrumentoDTRow(builder);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override Type GetRowType()
			{
				return typeof(StrumentoDTRow);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override void OnRowChanged(DataRowChangeEventArgs e)
			{
				base.OnRowChanged(e);
				if (this.StrumentoDTRowChanged != null)
				{
					this.StrumentoDTRowChanged(this, new StrumentoDTRowChangeEvent((StrumentoDTRow)e.Row, e.Action));
				}
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override void OnRowChanging(DataRowChangeEventArgs e)
			{
				base.OnRowChanging(e);
				if (this.StrumentoDTRowChanging != null)
				{
					this.StrumentoDTRowChanging(this, new StrumentoDTRowChangeEvent((StrumentoDTRow)e.Row, e.Action));
				}
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override void OnRowDeleted(DataRowChangeEventArgs e)
			{
				base.OnRowDeleted(e);
				if (this.StrumentoDTRowDeleted != null)
				{
					this.StrumentoDTRowDeleted(this, new StrumentoDTRowChangeEvent((StrumentoDTRow)e.Row, e.Action));
				}
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override void OnRowDeleting(DataRowChangeEventArgs e)
			{
				base.OnRowDeleting(e);
				if (this.StrumentoDTRowDeleting != null)
				{
					this.StrumentoDTRowDeleting(this, new StrumentoDTRowChangeEvent((StrumentoDTRow)e.Row, e.Action));
				}
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public void RemoveStrumentoDTRow(StrumentoDTRow row)
			{
				this.Rows.Remove(row);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
			{
				return OrarioDataset.BuildTypedTableSchema(xs, "StrumentoDTDataTable");
			}
		}

		[Serializable]
		[XmlSchemaProvider("GetTypedTableSchema")]
		[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class RisorsaDTDataTable : DataTable, System.Collections.IEnumerable
		{
			private DataColumn columnIDStrumento;
			private DataColumn columnNome;
			private DataColumn columnValore;
			private DataColumn columnIndice;

			[System.Diagnostics.DebuggerNonUserCode]
			public RisorsaDTDataTable()
			{
				this.TableName = "RisorsaDT";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}

			[System.Diagnostics.DebuggerNonUserCode]
			internal RisorsaDTDataTable(DataTable table)
			{
				this.TableName = table.TableName;
				if (table.CaseSensitive != table.DataSet.CaseSensitive)
				{
					this.CaseSensitive = table.CaseSensitive;
				}
				if (table.Locale.ToString() != table.DataSet.Locale.ToString())
				{
					this.Locale = table.Locale;
				}
				if (table.Namespace != table.DataSet.Namespace)
				{
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected RisorsaDTDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
			{
				this.InitVars();
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataColumn IDStrumentoColumn
			{
				get { return this.columnIDStrumento; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataColumn NomeColumn
			{
				get { return this.columnNome; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataColumn ValoreColumn
			{
				get { return this.columnValore; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataColumn IndiceColumn
			{
				get { return this.columnIndice; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			[Browsable(false)]
			public int Count
			{
				get { return this.Rows.Count; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public RisorsaDTRow this[int index]
			{
				get { return (RisorsaDTRow)this.Rows[index]; }
			}

			public event RisorsaDTRowChangeEventHandler RisorsaDTRowChanging;

			public event RisorsaDTRowChangeEventHandler RisorsaDTRowChanged;

			public event RisorsaDTRowChangeEventHandler RisorsaDTRowDeleting;

			public event RisorsaDTRowChangeEventHandler RisorsaDTRowDeleted;

			[System.Diagnostics.DebuggerNonUserCode]
			public void AddRisorsaDTRow(RisorsaDTRow row)
			{
				this.Rows.Add(row);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public RisorsaDTRow AddRisorsaDTRow(StrumentoDTRow parentStrumentoDTRowByFK_StrumentoDT_RisorsaDT, string Nome, string Valore, int Indice)
			{
				RisorsaDTRow rowRisorsaDTRow = (RisorsaDTRow)this.NewRow();
				rowRisorsaDTRow.ItemArray = new object[] {
					parentStrumentoDTRowByFK_StrumentoDT_RisorsaDT[0],
					Nome,
					Valore,
					Indice};
				this.Rows.Add(rowRisorsaDTRow);
				return rowRisorsaDTRow;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public RisorsaDTRow FindByIDStrumentoNome(string IDStrumento, string Nome)
			{
				return (RisorsaDTRow)this.Rows.Find(new object[] { IDStrumento, Nome });
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public virtual System.Collections.IEnumerator GetEnumerator()
			{
				return this.Rows.GetEnumerator();
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public override DataTable Clone()
			{
				RisorsaDTDataTable cln = (RisorsaDTDataTable)base.Clone();
				cln.InitVars();
				return cln;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override DataTable CreateInstance()
			{
				return new RisorsaDTDataTable();
			}

			[System.Diagnostics.DebuggerNonUserCode]
			internal void InitVars()
			{
				this.columnIDStrumento = this.Columns["IDStrumento"];
				this.columnNome = this.Columns["Nome"];
				this.columnValore = this.Columns["Valore"];
				this.columnIndice = this.Columns["Indice"];
			}

			[System.Diagnostics.DebuggerNonUserCode]
			private void InitClass()
			{
				this.columnIDStrumento = new DataColumn("IDStrumento", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnIDStrumento);
				this.columnNome = new DataColumn("Nome", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnNome);
				this.columnValore = new DataColumn("Valore", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnValore);
				this.columnIndice = new DataColumn("Indice", typeof(int), null, MappingType.Element);
				this.Columns.Add(this.columnIndice);
				this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] {
					this.columnIDStrumento,
					this.columnNome}, true));
				this.columnIDStrumento.AllowDBNull = false;
				this.columnNome.AllowDBNull = false;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public RisorsaDTRow NewRisorsaDTRow()
			{
				return (RisorsaDTRow)this.NewRow();
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new RisorsaDTRow(builder);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override Type GetRowType()
			{
				return typeof(RisorsaDTRow);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override void OnRowChanged(DataRowChangeEventArgs e)
			{
				base.OnRowChanged(e);
				if (this.RisorsaDTRowChanged != null)
				{
					this.RisorsaDTRowChanged(this, new RisorsaDTRowChangeEvent((RisorsaDTRow)e.Row, e.Action));
				}
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override void OnRowChanging(DataRowChangeEventArgs e)
			{
				base.OnRowChanging(e);
				if (this.RisorsaDTRowChanging != null)
				{
					this.RisorsaDTRowChanging(this, new RisorsaDTRowChangeEvent((RisorsaDTRow)e.Row, e.Action));
				}
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override void OnRowDeleted(DataRowChangeEventArgs e)
			{
				base.OnRowDeleted(e);
				if (this.RisorsaDTRowDeleted != null)
				{
					this.RisorsaDTRowDeleted(this, new RisorsaDTRowChangeEvent((RisorsaDTRow)e.Row, e.Action));
				}
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override void OnRowDeleting(DataRowChangeEventArgs e)
			{
				base.OnRowDeleting(e);
				if (this.RisorsaDTRowDeleting != null)
				{
					this.RisorsaDTRowDeleting(this, new RisorsaDTRowChangeEvent((RisorsaDTRow)e.Row, e.Action));
				}
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public void RemoveRisorsaDTRow(RisorsaDTRow row)
			{
				this.Rows.Remove(row);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
			{
				return OrarioDataset.BuildTypedTableSchema(xs, "RisorsaDTDataTable");
			}
		}

		[Serializable]
		[XmlSchemaProvider("GetTypedTableSchema")]
		[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class TabellaDinamicaDTDataTable : DataTable, System.Collections.IEnumerable
		{
			private DataColumn columnColumn1;
			private DataColumn columnColumn2;
			private DataColumn columnColumn3;

			[System.Diagnostics.DebuggerNonUserCode]
			public TabellaDinamicaDTDataTable()
			{
				this.TableName = "TabellaDinamicaDT";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}

			[System.Diagnostics.DebuggerNonUserCode]
			internal TabellaDinamicaDTDataTable(DataTable table)
			{
				this.TableName = table.TableName;
				if (table.CaseSensitive != table.DataSet.CaseSensitive)
				{
					this.CaseSensitive = table.CaseSensitive;
				}
				if (table.Locale.ToString() != table.DataSet.Locale.ToString())
				{
					this.Locale = table.Locale;
				}
				if (table.Namespace != table.DataSet.Namespace)
				{
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected TabellaDinamicaDTDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
			{
				this.InitVars();
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataColumn Column1Column
			{
				get { return this.columnColumn1; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataColumn Column2Column
			{
				get { return this.columnColumn2; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataColumn Column3Column
			{
				get { return this.columnColumn3; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			[Browsable(false)]
			public int Count
			{
				get { return this.Rows.Count; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public TabellaDinamicaDTRow this[int index]
			{
				get { return (TabellaDinamicaDTRow)this.Rows[index]; }
			}

			public event TabellaDinamicaDTRowChangeEventHandler TabellaDinamicaDTRowChanging;

			public event TabellaDinamicaDTRowChangeEventHandler TabellaDinamicaDTRowChanged;

			public event TabellaDinamicaDTRowChangeEventHandler TabellaDinamicaDTRowDeleting;

			public event TabellaDinamicaDTRowChangeEventHandler TabellaDinamicaDTRowDeleted;

			[System.Diagnostics.DebuggerNonUserCode]
			public void AddTabellaDinamicaDTRow(TabellaDinamicaDTRow row)
			{
				this.Rows.Add(row);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public TabellaDinamicaDTRow AddTabellaDinamicaDTRow(string Column1, string Column2, string Column3)
			{
				TabellaDinamicaDTRow rowTabellaDinamicaDTRow = (TabellaDinamicaDTRow)this.NewRow();
				rowTabellaDinamicaDTRow.ItemArray = new object[] { Column1, Column2, Column3 };
				this.Rows.Add(rowTabellaDinamicaDTRow);
				return rowTabellaDinamicaDTRow;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public virtual System.Collections.IEnumerator GetEnumerator()
			{
				return this.Rows.GetEnumerator();
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public override DataTable Clone()
			{
				TabellaDinamicaDTDataTable cln = (TabellaDinamicaDTDataTable)base.Clone();
				cln.InitVars();
				return cln;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override DataTable CreateInstance()
			{
				return new TabellaDinamicaDTDataTable();
			}

			[System.Diagnostics.DebuggerNonUserCode]
			internal void InitVars()
			{
				this.columnColumn1 = this.Columns["Column1"];
				this.columnColumn2 = this.Columns["Column2"];
				this.columnColumn3 = this.Columns["Column3"];
			}

			[System.Diagnostics.DebuggerNonUserCode]
			private void InitClass()
			{
				this.columnColumn1 = new DataColumn("Column1", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnColumn1);
				this.columnColumn2 = new DataColumn("Column2", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnColumn2);
				this.columnColumn3 = new DataColumn("Column3", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnColumn3);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public TabellaDinamicaDTRow NewTabellaDinamicaDTRow()
			{
				return (TabellaDinamicaDTRow)this.NewRow();
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new TabellaDinamicaDTRow(builder);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override Type GetRowType()
			{
				return typeof(TabellaDinamicaDTRow);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override void OnRowChanged(DataRowChangeEventArgs e)
			{
				base.OnRowChanged(e);
				if (this.TabellaDinamicaDTRowChanged != null)
				{
					this.TabellaDinamicaDTRowChanged(this, new TabellaDinamicaDTRowChangeEvent((TabellaDinamicaDTRow)e.Row, e.Action));
				}
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override void OnRowChanging(DataRowChangeEventArgs e)
			{
				base.OnRowChanging(e);
				if (this.TabellaDinamicaDTRowChanging != null)
				{
					this.TabellaDinamicaDTRowChanging(this, new TabellaDinamicaDTRowChangeEvent((TabellaDinamicaDTRow)e.Row, e.Action));
				}
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override void OnRowDeleted(DataRowChangeEventArgs e)
			{
				base.OnRowDeleted(e);
				if (this.TabellaDinamicaDTRowDeleted != null)
				{
					this.TabellaDinamicaDTRowDeleted(this, new TabellaDinamicaDTRowChangeEvent((TabellaDinamicaDTRow)e.Row, e.Action));
				}
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override void OnRowDeleting(DataRowChangeEventArgs e)
			{
				base.OnRowDeleting(e);
				if (this.TabellaDinamicaDTRowDeleting != null)
				{
					this.TabellaDinamicaDTRowDeleting(this, new TabellaDinamicaDTRowChangeEvent((TabellaDinamicaDTRow)e.Row, e.Action));
				}
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public void RemoveTabellaDinamicaDTRow(TabellaDinamicaDTRow row)
			{
				this.Rows.Remove(row);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
			{
				return OrarioDataset.BuildTypedTableSchema(xs, "TabellaDinamicaDTDataTable");
			}
		}

		[Serializable]
		[XmlSchemaProvider("GetTypedTableSchema")]
		[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class DynamicDTDataTable : DataTable, System.Collections.IEnumerable
		{
			private DataColumn columnColumn1;
			private DataColumn columnColumn2;
			private DataColumn columnColumn3;
			private DataColumn columnColumn4;
			private DataColumn columnColumn5;
			private DataColumn columnColumn6;
			private DataColumn columnColumn7;
			private DataColumn columnColumn8;
			private DataColumn columnColumn9;
			private DataColumn columnColumn10;
			private DataColumn columnColumn11;
			private DataColumn columnColumn12;
			private DataColumn columnColumn13;
			private DataColumn columnIndex;

			[System.Diagnostics.DebuggerNonUserCode]
			public DynamicDTDataTable()
			{
				this.TableName = "DynamicDT";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}

			[System.Diagnostics.DebuggerNonUserCode]
			internal DynamicDTDataTable(DataTable table)
			{
				this.TableName = table.TableName;
				if (table.CaseSensitive != table.DataSet.CaseSensitive)
				{
					this.CaseSensitive = table.CaseSensitive;
				}
				if (table.Locale.ToString() != table.DataSet.Locale.ToString())
				{
					this.Locale = table.Locale;
				}
				if (table.Namespace != table.DataSet.Namespace)
				{
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected DynamicDTDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
			{
				this.InitVars();
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataColumn Column1Column
			{
				get { return this.columnColumn1; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataColumn Column2Column
			{
				get { return this.columnColumn2; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataColumn Column3Column
			{
				get { return this.columnColumn3; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataColumn Column4Column
			{
				get { return this.columnColumn4; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataColumn Column5Column
			{
				get { return this.columnColumn5; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataColumn Column6Column
			{
				get { return this.columnColumn6; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataColumn Column7Column
			{
				get { return this.columnColumn7; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataColumn Column8Column
			{
				get { return this.columnColumn8; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataColumn Column9Column
			{
				get { return this.columnColumn9; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataColumn Column10Column
			{
				get { return this.columnColumn10; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataColumn Column11Column
			{
				get { return this.columnColumn11; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataColumn Column12Column
			{
				get { return this.columnColumn12; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataColumn Column13Column
			{
				get { return this.columnColumn13; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataColumn IndexColumn
			{
				get { return this.columnIndex; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			[Browsable(false)]
			public int Count
			{
				get { return this.Rows.Count; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DynamicDTRow this[int index]
			{
				get { return (DynamicDTRow)this.Rows[index]; }
			}

			public event DynamicDTRowChangeEventHandler DynamicDTRowChanging;

			public event DynamicDTRowChangeEventHandler DynamicDTRowChanged;

			public event DynamicDTRowChangeEventHandler DynamicDTRowDeleting;

			public event DynamicDTRowChangeEventHandler DynamicDTRowDeleted;

			[System.Diagnostics.DebuggerNonUserCode]
			public void AddDynamicDTRow(DynamicDTRow row)
			{
				this.Rows.Add(row);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DynamicDTRow AddDynamicDTRow(string Column1, string Column2, string Column3, string Column4, string Column5, string Column6, string Column7, string Column8, string Column9, string Column10, string Column11, string Column12, string Column13, int Index)
			{
				DynamicDTRow rowDynamicDTRow = (DynamicDTRow)this.NewRow();
				rowDynamicDTRow.ItemArray = new object[] {
					Column1, Column2, Column3, Column4, Column5, Column6, Column7,
					Column8, Column9, Column10, Column11, Column12, Column13, Index};
				this.Rows.Add(rowDynamicDTRow);
				return rowDynamicDTRow;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public virtual System.Collections.IEnumerator GetEnumerator()
			{
				return this.Rows.GetEnumerator();
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public override DataTable Clone()
			{
				DynamicDTDataTable cln = (DynamicDTDataTable)base.Clone();
				cln.InitVars();
				return cln;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override DataTable CreateInstance()
			{
				return new DynamicDTDataTable();
			}

			[System.Diagnostics.DebuggerNonUserCode]
			internal void InitVars()
			{
				this.columnColumn1 = this.Columns["Column1"];
				this.columnColumn2 = this.Columns["Column2"];
				this.columnColumn3 = this.Columns["Column3"];
				this.columnColumn4 = this.Columns["Column4"];
				this.columnColumn5 = this.Columns["Column5"];
				this.columnColumn6 = this.Columns["Column6"];
				this.columnColumn7 = this.Columns["Column7"];
				this.columnColumn8 = this.Columns["Column8"];
				this.columnColumn9 = this.Columns["Column9"];
				this.columnColumn10 = this.Columns["Column10"];
				this.columnColumn11 = this.Columns["Column11"];
				this.columnColumn12 = this.Columns["Column12"];
				this.columnColumn13 = this.Columns["Column13"];
				this.columnIndex = this.Columns["Index"];
			}

			[System.Diagnostics.DebuggerNonUserCode]
			private void InitClass()
			{
				this.columnColumn1 = new DataColumn("Column1", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnColumn1);
				this.columnColumn2 = new DataColumn("Column2", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnColumn2);
				this.columnColumn3 = new DataColumn("Column3", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnColumn3);
				this.columnColumn4 = new DataColumn("Column4", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnColumn4);
				this.columnColumn5 = new DataColumn("Column5", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnColumn5);
				this.columnColumn6 = new DataColumn("Column6", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnColumn6);
				this.columnColumn7 = new DataColumn("Column7", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnColumn7);
				this.columnColumn8 = new DataColumn("Column8", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnColumn8);
				this.columnColumn9 = new DataColumn("Column9", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnColumn9);
				this.columnColumn10 = new DataColumn("Column10", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnColumn10);
				this.columnColumn11 = new DataColumn("Column11", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnColumn11);
				this.columnColumn12 = new DataColumn("Column12", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnColumn12);
				this.columnColumn13 = new DataColumn("Column13", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnColumn13);
				this.columnIndex = new DataColumn("Index", typeof(int), null, MappingType.Element);
				this.Columns.Add(this.columnIndex);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DynamicDTRow NewDynamicDTRow()
			{
				return (DynamicDTRow)this.NewRow();
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new DynamicDTRow(builder);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override Type GetRowType()
			{
				return typeof(DynamicDTRow);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override void OnRowChanged(DataRowChangeEventArgs e)
			{
				base.OnRowChanged(e);
				if (this.DynamicDTRowChanged != null)
				{
					this.DynamicDTRowChanged(this, new DynamicDTRowChangeEvent((DynamicDTRow)e.Row, e.Action));
				}
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override void OnRowChanging(DataRowChangeEventArgs e)
			{
				base.OnRowChanging(e);
				if (this.DynamicDTRowChanging != null)
				{
					this.DynamicDTRowChanging(this, new DynamicDTRowChangeEvent((DynamicDTRow)e.Row, e.Action));
				}
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override void OnRowDeleted(DataRowChangeEventArgs e)
			{
				base.OnRowDeleted(e);
				if (this.DynamicDTRowDeleted != null)
				{
					this.DynamicDTRowDeleted(this, new DynamicDTRowChangeEvent((DynamicDTRow)e.Row, e.Action));
				}
			}

			[System.Diagnostics.DebuggerNonUserCode]
			protected override void OnRowDeleting(DataRowChangeEventArgs e)
			{
				base.OnRowDeleting(e);
				if (this.DynamicDTRowDeleting != null)
				{
					this.DynamicDTRowDeleting(this, new DynamicDTRowChangeEvent((DynamicDTRow)e.Row, e.Action));
				}
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public void RemoveDynamicDTRow(DynamicDTRow row)
			{
				this.Rows.Remove(row);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
			{
				return OrarioDataset.BuildTypedTableSchema(xs, "DynamicDTDataTable");
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class StrumentoDTRow : DataRow
		{
			private StrumentoDTDataTable tableStrumentoDT;

			[System.Diagnostics.DebuggerNonUserCode]
			internal StrumentoDTRow(DataRowBuilder rb) : base(rb)
			{
				this.tableStrumentoDT = (StrumentoDTDataTable)this.Table;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public string ID
			{
				get { return (string)this[this.tableStrumentoDT.IDColumn]; }
				set { this[this.tableStrumentoDT.IDColumn] = value; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public RisorsaDTRow[] GetRisorsaDTRows()
			{
				return (RisorsaDTRow[])this.GetChildRows(this.Table.ChildRelations["FK_StrumentoDT_RisorsaDT"]);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class RisorsaDTRow : DataRow
		{
			private RisorsaDTDataTable tableRisorsaDT;

			[System.Diagnostics.DebuggerNonUserCode]
			internal RisorsaDTRow(DataRowBuilder rb) : base(rb)
			{
				this.tableRisorsaDT = (RisorsaDTDataTable)this.Table;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public string IDStrumento
			{
				get { return (string)this[this.tableRisorsaDT.IDStrumentoColumn]; }
				set { this[this.tableRisorsaDT.IDStrumentoColumn] = value; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public string Nome
			{
				get { return (string)this[this.tableRisorsaDT.NomeColumn]; }
				set { this[this.tableRisorsaDT.NomeColumn] = value; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public string Valore
			{
				get
				{
					try
					{
						return (string)this[this.tableRisorsaDT.ValoreColumn];
					}
					catch (InvalidCastException e)
					{
						throw new StrongTypingException("The value for column 'Valore' in table 'RisorsaDT' is DBNull.", e);
					}
				}
				set { this[this.tableRisorsaDT.ValoreColumn] = value; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public int Indice
			{
				get
				{
					try
					{
						return (int)this[this.tableRisorsaDT.IndiceColumn];
					}
					catch (InvalidCastException e)
					{
						throw new StrongTypingException("The value for column 'Indice' in table 'RisorsaDT' is DBNull.", e);
					}
				}
				set { this[this.tableRisorsaDT.IndiceColumn] = value; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public StrumentoDTRow StrumentoDTRow
			{
				get { return (StrumentoDTRow)this.GetParentRow(this.Table.ParentRelations["FK_StrumentoDT_RisorsaDT"]); }
				set { this.SetParentRow(value, this.Table.ParentRelations["FK_StrumentoDT_RisorsaDT"]); }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsValoreNull()
			{
				return this.IsNull(this.tableRisorsaDT.ValoreColumn);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public void SetValoreNull()
			{
				this[this.tableRisorsaDT.ValoreColumn] = Convert.DBNull;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsIndiceNull()
			{
				return this.IsNull(this.tableRisorsaDT.IndiceColumn);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public void SetIndiceNull()
			{
				this[this.tableRisorsaDT.IndiceColumn] = Convert.DBNull;
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class TabellaDinamicaDTRow : DataRow
		{
			private TabellaDinamicaDTDataTable tableTabellaDinamicaDT;

			[System.Diagnostics.DebuggerNonUserCode]
			internal TabellaDinamicaDTRow(DataRowBuilder rb) : base(rb)
			{
				this.tableTabellaDinamicaDT = (TabellaDinamicaDTDataTable)this.Table;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			private string GetString(DataColumn column)
			{
				try
				{
					return (string)this[column];
				}
				catch (InvalidCastException e)
				{
					throw new StrongTypingException("The value for column '" + column.ColumnName + "' in table 'TabellaDinamicaDT' is DBNull.", e);
				}
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public string Column1
			{
				get { return this.GetString(this.tableTabellaDinamicaDT.Column1Column); }
				set { this[this.tableTabellaDinamicaDT.Column1Column] = value; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public string Column2
			{
				get { return this.GetString(this.tableTabellaDinamicaDT.Column2Column); }
				set { this[this.tableTabellaDinamicaDT.Column2Column] = value; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public string Column3
			{
				get { return this.GetString(this.tableTabellaDinamicaDT.Column3Column); }
				set { this[this.tableTabellaDinamicaDT.Column3Column] = value; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsColumn1Null()
			{
				return this.IsNull(this.tableTabellaDinamicaDT.Column1Column);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public void SetColumn1Null()
			{
				this[this.tableTabellaDinamicaDT.Column1Column] = Convert.DBNull;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsColumn2Null()
			{
				return this.IsNull(this.tableTabellaDinamicaDT.Column2Column);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public void SetColumn2Null()
			{
				this[this.tableTabellaDinamicaDT.Column2Column] = Convert.DBNull;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsColumn3Null()
			{
				return this.IsNull(this.tableTabellaDinamicaDT.Column3Column);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public void SetColumn3Null()
			{
				this[this.tableTabellaDinamicaDT.Column3Column] = Convert.DBNull;
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class DynamicDTRow : DataRow
		{
			private DynamicDTDataTable tableDynamicDT;

			[System.Diagnostics.DebuggerNonUserCode]
			internal DynamicDTRow(DataRowBuilder rb) : base(rb)
			{
				this.tableDynamicDT = (DynamicDTDataTable)this.Table;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			private string GetString(DataColumn column)
			{
				try
				{
					return (string)this[column];
				}
				catch (InvalidCastException e)
				{
					throw new StrongTypingException("The value for column '" + column.ColumnName + "' in table 'DynamicDT' is DBNull.", e);
				}
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public string Column1
			{
				get { return this.GetString(this.tableDynamicDT.Column1Column); }
				set { this[this.tableDynamicDT.Column1Column] = value; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public string Column2
			{
				get { return this.GetString(this.tableDynamicDT.Column2Column); }
				set { this[this.tableDynamicDT.Column2Column] = value; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public string Column3
			{
				get { return this.GetString(this.tableDynamicDT.Column3Column); }
				set { this[this.tableDynamicDT.Column3Column] = value; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public string Column4
			{
				get { return this.GetString(this.tableDynamicDT.Column4Column); }
				set { this[this.tableDynamicDT.Column4Column] = value; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public string Column5
			{
				get { return this.GetString(this.tableDynamicDT.Column5Column); }
				set { this[this.tableDynamicDT.Column5Column] = value; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public string Column6
			{
				get { return this.GetString(this.tableDynamicDT.Column6Column); }
				set { this[this.tableDynamicDT.Column6Column] = value; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public string Column7
			{
				get { return this.GetString(this.tableDynamicDT.Column7Column); }
				set { this[this.tableDynamicDT.Column7Column] = value; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public string Column8
			{
				get { return this.GetString(this.tableDynamicDT.Column8Column); }
				set { this[this.tableDynamicDT.Column8Column] = value; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public string Column9
			{
				get { return this.GetString(this.tableDynamicDT.Column9Column); }
				set { this[this.tableDynamicDT.Column9Column] = value; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public string Column10
			{
				get { return this.GetString(this.tableDynamicDT.Column10Column); }
				set { this[this.tableDynamicDT.Column10Column] = value; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public string Column11
			{
				get { return this.GetString(this.tableDynamicDT.Column11Column); }
				set { this[this.tableDynamicDT.Column11Column] = value; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public string Column12
			{
				get { return this.GetString(this.tableDynamicDT.Column12Column); }
				set { this[this.tableDynamicDT.Column12Column] = value; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public string Column13
			{
				get { return this.GetString(this.tableDynamicDT.Column13Column); }
				set { this[this.tableDynamicDT.Column13Column] = value; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public int Index
			{
				get
				{
					try
					{
						return (int)this[this.tableDynamicDT.IndexColumn];
					}
					catch (InvalidCastException e)
					{
						throw new StrongTypingException("The value for column 'Index' in table 'DynamicDT' is DBNull.", e);
					}
				}
				set { this[this.tableDynamicDT.IndexColumn] = value; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsColumn1Null()
			{
				return this.IsNull(this.tableDynamicDT.Column1Column);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public void SetColumn1Null()
			{
				this[this.tableDynamicDT.Column1Column] = Convert.DBNull;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsColumn2Null()
			{
				return this.IsNull(this.tableDynamicDT.Column2Column);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public void SetColumn2Null()
			{
				this[this.tableDynamicDT.Column2Column] = Convert.DBNull;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsColumn3Null()
			{
				return this.IsNull(this.tableDynamicDT.Column3Column);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public void SetColumn3Null()
			{
				this[this.tableDynamicDT.Column3Column] = Convert.DBNull;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsColumn4Null()
			{
				return this.IsNull(this.tableDynamicDT.Column4Column);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public void SetColumn4Null()
			{
				this[this.tableDynamicDT.Column4Column] = Convert.DBNull;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsColumn5Null()
			{
				return this.IsNull(this.tableDynamicDT.Column5Column);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public void SetColumn5Null()
			{
				this[this.tableDynamicDT.Column5Column] = Convert.DBNull;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsColumn6Null()
			{
				return this.IsNull(this.tableDynamicDT.Column6Column);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public void SetColumn6Null()
			{
				this[this.tableDynamicDT.Column6Column] = Convert.DBNull;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsColumn7Null()
			{
				return this.IsNull(this.tableDynamicDT.Column7Column);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public void SetColumn7Null()
			{
				this[this.tableDynamicDT.Column7Column] = Convert.DBNull;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsColumn8Null()
			{
				return this.IsNull(this.tableDynamicDT.Column8Column);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public void SetColumn8Null()
			{
				this[this.tableDynamicDT.Column8Column] = Convert.DBNull;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsColumn9Null()
			{
				return this.IsNull(this.tableDynamicDT.Column9Column);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public void SetColumn9Null()
			{
				this[this.tableDynamicDT.Column9Column] = Convert.DBNull;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsColumn10Null()
			{
				return this.IsNull(this.tableDynamicDT.Column10Column);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public void SetColumn10Null()
			{
				this[this.tableDynamicDT.Column10Column] = Convert.DBNull;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsColumn11Null()
			{
				return this.IsNull(this.tableDynamicDT.Column11Column);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public void SetColumn11Null()
			{
				this[this.tableDynamicDT.Column11Column] = Convert.DBNull;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsColumn12Null()
			{
				return this.IsNull(this.tableDynamicDT.Column12Column);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public void SetColumn12Null()
			{
				this[this.tableDynamicDT.Column12Column] = Convert.DBNull;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsColumn13Null()
			{
				return this.IsNull(this.tableDynamicDT.Column13Column);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public void SetColumn13Null()
			{
				this[this.tableDynamicDT.Column13Column] = Convert.DBNull;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsIndexNull()
			{
				return this.IsNull(this.tableDynamicDT.IndexColumn);
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public void SetIndexNull()
			{
				this[this.tableDynamicDT.IndexColumn] = Convert.DBNull;
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class StrumentoDTRowChangeEvent : EventArgs
		{
			private StrumentoDTRow eventRow;
			private DataRowAction eventAction;

			[System.Diagnostics.DebuggerNonUserCode]
			public StrumentoDTRowChangeEvent(StrumentoDTRow row, DataRowAction action)
			{
				this.eventRow = row;
				this.eventAction = action;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public StrumentoDTRow Row
			{
				get { return this.eventRow; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataRowAction Action
			{
				get { return this.eventAction; }
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class RisorsaDTRowChangeEvent : EventArgs
		{
			private RisorsaDTRow eventRow;
			private DataRowAction eventAction;

			[System.Diagnostics.DebuggerNonUserCode]
			public RisorsaDTRowChangeEvent(RisorsaDTRow row, DataRowAction action)
			{
				this.eventRow = row;
				this.eventAction = action;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public RisorsaDTRow Row
			{
				get { return this.eventRow; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataRowAction Action
			{
				get { return this.eventAction; }
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class TabellaDinamicaDTRowChangeEvent : EventArgs
		{
			private TabellaDinamicaDTRow eventRow;
			private DataRowAction eventAction;

			[System.Diagnostics.DebuggerNonUserCode]
			public TabellaDinamicaDTRowChangeEvent(TabellaDinamicaDTRow row, DataRowAction action)
			{
				this.eventRow = row;
				this.eventAction = action;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public TabellaDinamicaDTRow Row
			{
				get { return this.eventRow; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataRowAction Action
			{
				get { return this.eventAction; }
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class DynamicDTRowChangeEvent : EventArgs
		{
			private DynamicDTRow eventRow;
			private DataRowAction eventAction;

			[System.Diagnostics.DebuggerNonUserCode]
			public DynamicDTRowChangeEvent(DynamicDTRow row, DataRowAction action)
			{
				this.eventRow = row;
				this.eventAction = action;
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DynamicDTRow Row
			{
				get { return this.eventRow; }
			}

			[System.Diagnostics.DebuggerNonUserCode]
			public DataRowAction Action
			{
				get { return this.eventAction; }
			}
		}
	}
}
