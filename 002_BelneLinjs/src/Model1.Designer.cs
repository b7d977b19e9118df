namespace BelneLin.js {
    using System;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Data.Entity.Core.EntityClient;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// There are no comments for DatabaseEntities in the schema.
    /// </summary>
    public class DatabaseEntities : ObjectContext {
        #region Private Fields
        private ObjectSet<t1> _t1;
        private ObjectSet<t2> _t2;
        private ObjectSet<Table1> _Table1;
        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new DatabaseEntities object using the connection string found in the 'DatabaseEntities' section of the application configuration file.
        /// </summary>
        public DatabaseEntities() : 
                base("name=DatabaseEntities", "DatabaseEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        /// <summary>
        /// Initialize a new DatabaseEntities object.
        /// </summary>
        public DatabaseEntities(string connectionString) : 
                base(connectionString, "DatabaseEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        /// <summary>
        /// Initialize a new DatabaseEntities object.
        /// </summary>
        public DatabaseEntities(EntityConnection connection) : 
                base(connection, "DatabaseEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        #endregion
        #region ObjectSet Properties
        /// <summary>
        /// There are no comments for t1 in the schema.
        /// </summary>
        public ObjectSet<t1> t1 {
            get {
                if ((this._t1 == null)) {
                    this._t1 = base.CreateObjectSet<t1>("t1");
                }
                return this._t1;
            }
        }
        /// <summary>
        /// There are no comments for t2 in the schema.
        /// </summary>
        public ObjectSet<t2> t2 {
            get {
                if ((this._t2 == null)) {
                    this._t2 = base.CreateObjectSet<t2>("t2");
                }
                return this._t2;
            }
        }
        /// <summary>
        /// There are no comments for Table1 in the schema.
        /// </summary>
        public ObjectSet<Table1> Table1 {
            get {
                if ((this._Table1 == null)) {
                    this._Table1 = base.CreateObjectSet<Table1>("Table1");
                }
                return this._Table1;
            }
        }
        #endregion
        #region AddTo Methods
        /// <summary>
        /// Deprecated Method for adding a new object to the t1 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTot1(t1 t1) {
            base.AddObject("t1", t1);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the t2 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTot2(t2 t2) {
            base.AddObject("t2", t2);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the Table1 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToTable1(Table1 table1) {
            base.AddObject("Table1", table1);
        }
        #endregion
    }

    /// <summary>
    /// There are no comments for DatabaseModel.t1 in the schema.
    /// </summary>
    /// <KeyProperties>
    /// id
    /// </KeyProperties>
    [EdmEntityTypeAttribute(NamespaceName="DatabaseModel", Name="t1")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class t1 : EntityObject {
        #region Factory Method
        /// <summary>
        /// Create a new t1 object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        public static t1 Createt1(int id) {
            t1 t1 = new t1();
            t1.id = id;
            return t1;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// There are no comments for id in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int id {
            get {
                return this._id;
            }
            set {
                if ((this._id != value)) {
                    this.ReportPropertyChanging("id");
                    this._id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("id");
                }
            }
        }
        private int _id;
        /// <summary>
        /// There are no comments for title in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string title {
            get {
                return this._title;
            }
            set {
                this.ReportPropertyChanging("title");
                this._title = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("title");
            }
        }
        private string _title;
        /// <summary>
        /// There are no comments for img in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string img {
            get {
                return this._img;
            }
            set {
                this.ReportPropertyChanging("img");
                this._img = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("img");
            }
        }
        private string _img;
        /// <summary>
        /// There are no comments for test in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string test {
            get {
                return this._test;
            }
            set {
                this.ReportPropertyChanging("test");
                this._test = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("test");
            }
        }
        private string _test;
        #endregion
    }

    /// <summary>
    /// There are no comments for DatabaseModel.t2 in the schema.
    /// </summary>
    /// <KeyProperties>
    /// id
    /// </KeyProperties>
    [EdmEntityTypeAttribute(NamespaceName="DatabaseModel", Name="t2")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class t2 : EntityObject {
        #region Factory Method
        /// <summary>
        /// Create a new t2 object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        public static t2 Createt2(int id) {
            t2 t2 = new t2();
            t2.id = id;
            return t2;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// There are no comments for id in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int id {
            get {
                return this._id;
            }
            set {
                if ((this._id != value)) {
                    this.ReportPropertyChanging("id");
                    this._id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("id");
                }
            }
        }
        private int _id;
        /// <summary>
        /// There are no comments for title in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string title {
            get {
                return this._title;
            }
            set {
                this.ReportPropertyChanging("title");
                this._title = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("title");
            }
        }
        private string _title;
        /// <summary>
        /// There are no comments for alrt in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string alrt {
            get {
                return this._alrt;
            }
            set {
                this.ReportPropertyChanging("alrt");
                this._alrt = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("alrt");
            }
        }
        private string _alrt;
        /// <summary>
        /// There are no comments for img_larg in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string img_larg {
            get {
                return this._img_larg;
            }
            set {
                this.ReportPropertyChanging("img_larg");
                this._img_larg = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("img_larg");
            }
        }
        private string _img_larg;
        /// <summary>
        /// There are no comments for img_min in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string img_min {
            get {
                return this._img_min;
            }
            set {
                this.ReportPropertyChanging("img_min");
                this._img_min = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("img_min");
            }
        }
        private string _img_min;
        #endregion
    }

    /// <summary>
    /// There are no comments for DatabaseModel.Table1 in the schema.
    /// </summary>
    /// <KeyProperties>
    /// id
    /// </KeyProperties>
    [EdmEntityTypeAttribute(NamespaceName="DatabaseModel", Name="Table1")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Table1 : EntityObject {
        #region Factory Method
        /// <summary>
        /// Create a new Table1 object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        public static Table1 CreateTable1(int id) {
            Table1 table1 = new Table1();
            table1.id = id;
            return table1;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// There are no comments for id in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int id {
            get {
                return this._id;
            }
            set {
                if ((this._id != value)) {
                    this.ReportPropertyChanging("id");
                    this._id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("id");
                }
            }
        }
        private int _id;
        /// <summary>
        /// There are no comments for name in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string name {
            get {
                return this._name;
            }
            set {
                this.ReportPropertyChanging("name");
                this._name = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("name");
            }
        }
        private string _name;
        #endregion
    }
}
