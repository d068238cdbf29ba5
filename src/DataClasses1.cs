/*
 * Maps two SQL Server tables, dbo.BranchInfo and dbo.Orders, to LINQ to SQL entity classes whose
 * properties each wrap a private backing field. Each scalar setter follows the same path: it skips
 * equal values, raises PropertyChanging with one shared empty-name argument, writes the field,
 * then raises PropertyChanged with the property name, so a DataContext or other listener can
 * follow edits. Order also owns seven child collections joined on its OrderId column and one
 * foreign-key reference to a Customer. Attach and detach callbacks point each child's Order at its
 * parent, and the Customer setter keeps customer_id and both sides of that link agreeing. These
 * classes do no database I/O themselves; length, nullability and range limits in the attributes
 * are enforced by the database when changes are submitted.
 */
namespace eCommLib
{
    using System;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    
    
    /// <summary>
    /// Maps each instance to one row of dbo.BranchInfo; the class has no associations, so every
    /// property is a plain column with the same notify-then-write setter.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.BranchInfo")]
    public class BranchInfo : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One argument object with an empty property name is reused for every PropertyChanging
        /// event, which avoids an allocation per edit; listeners learn that the object is about to
        /// change but not which property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        /// <summary>
        /// Backing fields are named in each column's Storage, so LINQ to SQL can fill them directly
        /// when it materialises a row, without running the setters or raising events.
        /// </summary>
        private int _BranchID;
        
        private string _BranchName;
        
        private string _Address;
        
        private string _GoogleMapsLink;
        
        private string _ContactPerson;

        private string _ContactNumber;

        private string _EMail;
        
        private string _WhatsAppLinks;
        
        private string _Province;

        private double _latitude;

        private double _longitude;

        private int _GroupManBranchID;
        
        private string _eCommContactPerson;

        private string _eCommEmail;

        private string _eCommCell;

        private string _eCommDebtor;

        private bool _IsActive;

        private string _StreetAddress;

        private string _LocalArea;

        private string _City;

        private string _Code;

        /// <summary>
        /// Leaves every field at its type default: strings null, numbers 0, IsActive false. The NOT
        /// NULL string columns must be set before an insert, or the database rejects the row.
        /// </summary>
        public BranchInfo()
        {
        }

        /// <summary>
        /// The key comes from the database identity: IsDbGenerated keeps it out of the INSERT and
        /// AutoSync.OnInsert reads the new value back into _BranchID afterwards, so a value set
        /// before insert is not what gets stored.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BranchID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int BranchID
        {
            get
            {
                return this._BranchID;
            }
            set
            {
                // The inequality guard means assigning the current value raises no events, so a
                // no-op assignment does not show up as an edit.
                if ((this._BranchID != value))
                {
                    // Changing is raised before the field is written so a listener can still read
                    // the old value; the changed event follows with this property's name.
                    this.SendPropertyChanging();
                    this._BranchID = value;
                    this.SendPropertyChanged("BranchID");
                }
            }
        }
        
        /// <summary>
        /// NVarChar(MAX) with CanBeNull=false accepts any length but not null; a null left here
        /// fails only when changes are submitted, not in the setter.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BranchName", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
        public string BranchName
        {
            get
            {
                return this._BranchName;
            }
            set
            {
                // String != compares contents, so assigning an equal string built elsewhere is
                // still treated as no change.
                if ((this._BranchName != value))
                {
                    this.SendPropertyChanging();
                    this._BranchName = value;
                    this.SendPropertyChanged("BranchName");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Address", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
        public string Address
        {
            get
            {
                return this._Address;
            }
            set
            {
                if ((this._Address != value))
                {
                    this.SendPropertyChanging();
                    this._Address = value;
                    this.SendPropertyChanged("Address");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GoogleMapsLink", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
        public string GoogleMapsLink
        {
            get
            {
                return this._GoogleMapsLink;
            }
            set
            {
                if ((this._GoogleMapsLink != value))
                {
                    this.SendPropertyChanging();
                    this._GoogleMapsLink = value;
                    this.SendPropertyChanged("GoogleMapsLink");
                }
            }
        }
        
        /// <summary>
        /// The column holds at most 50 characters; the setter does not check length, so a longer
        /// value is only refused by the database on submit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactPerson", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string ContactPerson
        {
            get
            {
                return this._ContactPerson;
            }
            set
            {
                if ((this._ContactPerson != value))
                {
                    this.SendPropertyChanging();
                    this._ContactPerson = value;
                    this.SendPropertyChanged("ContactPerson");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactNumber", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string ContactNumber
        {
            get
            {
                return this._ContactNumber;
            }
            set
            {
                if ((this._ContactNumber != value))
                {
                    this.SendPropertyChanging();
                    this._ContactNumber = value;
                    this.SendPropertyChanged("ContactNumber");
                }
            }
        }
        
        /// <summary>
        /// EMail allows up to 100 characters; the setter applies no format or length check.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMail", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
        public string EMail
        {
            get
            {
                return this._EMail;
            }
            set
            {
                if ((this._EMail != value))
                {
                    this.SendPropertyChanging();
                    this._EMail = value;
                    this.SendPropertyChanged("EMail");
                }
            }
        }
        
        /// <summary>
        /// Stored as one unbounded string; the setter does not split or inspect its content.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WhatsAppLinks", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
        public string WhatsAppLinks
        {
            get
            {
                return this._WhatsAppLinks;
            }
            set
            {
                if ((this._WhatsAppLinks != value))
                {
                    this.SendPropertyChanging();
                    this._WhatsAppLinks = value;
                    this.SendPropertyChanged("WhatsAppLinks");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Province", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string Province
        {
            get
            {
                return this._Province;
            }
            set
            {
                if ((this._Province != value))
                {
                    this.SendPropertyChanging();
                    this._Province = value;
                    this.SendPropertyChanged("Province");
                }
            }
        }
        
        /// <summary>
        /// latitude and longitude are required float columns that start at 0, so a branch saved
        /// without setting them gets the point 0,0, since NOT NULL leaves no way to store an
        /// unknown position.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_latitude", DbType="Float NOT NULL")]
        public double latitude
        {
            get
            {
                return this._latitude;
            }
            set
            {
                if ((this._latitude != value))
                {
                    this.SendPropertyChanging();
                    this._latitude = value;
                    this.SendPropertyChanged("latitude");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_longitude", DbType="Float NOT NULL")]
        public double longitude
        {
            get
            {
                return this._longitude;
            }
            set
            {
                if ((this._longitude != value))
                {
                    this.SendPropertyChanging();
                    this._longitude = value;
                    this.SendPropertyChanged("longitude");
                }
            }
        }
        
        /// <summary>
        /// A plain required int column; no association attribute links it to another entity here,
        /// so nothing in this class checks that the number refers to an existing row.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GroupManBranchID", DbType="Int NOT NULL")]
        public int GroupManBranchID
        {
            get
            {
                return this._GroupManBranchID;
            }
            set
            {
                if ((this._GroupManBranchID != value))
                {
                    this.SendPropertyChanging();
                    this._GroupManBranchID = value;
                    this.SendPropertyChanged("GroupManBranchID");
                }
            }
        }
        
        /// <summary>
        /// The eComm columns are required like the main contact fields; eCommEmail is unbounded
        /// while eCommContactPerson, eCommCell and eCommDebtor hold at most 50 characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_eCommContactPerson", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string eCommContactPerson
        {
            get
            {
                return this._eCommContactPerson;
            }
            set
            {
                if ((this._eCommContactPerson != value))
                {
                    this.SendPropertyChanging();
                    this._eCommContactPerson = value;
                    this.SendPropertyChanged("eCommContactPerson");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_eCommEmail", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
        public string eCommEmail
        {
            get
            {
                return this._eCommEmail;
            }
            set
            {
                if ((this._eCommEmail != value))
                {
                    this.SendPropertyChanging();
                    this._eCommEmail = value;
                    this.SendPropertyChanged("eCommEmail");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_eCommCell", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string eCommCell
        {
            get
            {
                return this._eCommCell;
            }
            set
            {
                if ((this._eCommCell != value))
                {
                    this.SendPropertyChanging();
                    this._eCommCell = value;
                    this.SendPropertyChanged("eCommCell");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_eCommDebtor", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string eCommDebtor
        {
            get
            {
                return this._eCommDebtor;
            }
            set
            {
                if ((this._eCommDebtor != value))
                {
                    this.SendPropertyChanging();
                    this._eCommDebtor = value;
                    this.SendPropertyChanged("eCommDebtor");
                }
            }
        }
        
        /// <summary>
        /// A required bit column; a new instance starts false, so a branch inserted without setting
        /// it is stored as inactive.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActive", DbType="Bit NOT NULL")]
        public bool IsActive
        {
            get
            {
                return this._IsActive;
            }
            set
            {
                if ((this._IsActive != value))
                {
                    this.SendPropertyChanging();
                    this._IsActive = value;
                    this.SendPropertyChanged("IsActive");
                }
            }
        }
        
        /// <summary>
        /// StreetAddress, LocalArea, City and Code have neither NOT NULL in DbType nor
        /// CanBeNull=false, so they are the only BranchInfo strings that may be saved as null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StreetAddress", DbType="NVarChar(100)")]
        public string StreetAddress
        {
            get
            {
                return this._StreetAddress;
            }
            set
            {
                if ((this._StreetAddress != value))
                {
                    this.SendPropertyChanging();
                    this._StreetAddress = value;
                    this.SendPropertyChanged("StreetAddress");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LocalArea", DbType="NVarChar(50)")]
        public string LocalArea
        {
            get
            {
                return this._LocalArea;
            }
            set
            {
                if ((this._LocalArea != value))
                {
                    this.SendPropertyChanging();
                    this._LocalArea = value;
                    this.SendPropertyChanged("LocalArea");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_City", DbType="NVarChar(50)")]
        public string City
        {
            get
            {
                return this._City;
            }
            set
            {
                if ((this._City != value))
                {
                    this.SendPropertyChanging();
                    this._City = value;
                    this.SendPropertyChanged("City");
                }
            }
        }
        
        /// <summary>
        /// Holds at most 4 characters; for example "12345" does not fit the column and is refused
        /// on submit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(4)")]
        public string Code
        {
            get
            {
                return this._Code;
            }
            set
            {
                if ((this._Code != value))
                {
                    this.SendPropertyChanging();
                    this._Code = value;
                    this.SendPropertyChanged("Code");
                }
            }
        }
        
        /// <summary>
        /// Raised with the shared empty-name argument just before any mapped property changes.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        
        /// <summary>
        /// Raised after a change with the property's name, for example "City" once City has been
        /// set to a different value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Virtual so a subclass can extend the notification; the null check skips raising when
        /// nobody has subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Allocates a new argument on each call, unlike the changing path, because each one
        /// carries a property name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Maps each instance to one row of dbo.Orders; besides its columns it holds child collections
    /// keyed by OrderId and a Customer reference, and its callbacks and Customer setter keep both
    /// ends of those links in step.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Orders")]
    public class Order : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// As in BranchInfo, one empty-name argument serves every changing event, including those
        /// raised when children are attached or detached.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        /// <summary>
        /// id is the database identity key; OrderId is a separate column, and it, not id, is what
        /// the child associations join on.
        /// </summary>
        private int _id;
        
        private int _OrderId;
        
        private int _parent_id;
        
        private string _number;
        
        private string _order_key;

        private string _created_via;

        private string _status;

        private string _currency;

        private System.DateTime _date_created;

        private System.DateTime _date_modified;

        private double _discount_total;

        private double _discount_tax;

        private double _shipping_total;

        private double _shipping_tax;

        private double _cart_tax;

        private double _total;

        private double _total_tax;

        private bool _prices_include_tax;

        private int _customer_id;

        private string _customer_ip_address;

        private string _customer_note;

        private string _payment_method;

        private string _payment_method_title;

        private string _transaction_id;

        private System.DateTime _date_paid;

        private bool _shipped;

        private bool _delivered;

        private bool _is_split_order;

        private bool _awaiting_items;

        private bool _completed;

        private System.DateTime _date_completed;

        private System.TimeSpan _fulfillment_time;

        private bool _cancelled;

        private bool _failed;

        private string _TrackingReference;

        /// <summary>
        /// Each EntitySet holds child rows whose key column matches this order's OrderId; the sets
        /// are created once in the constructor and afterwards only refilled, never replaced.
        /// </summary>
        private EntitySet<OrderTaxLine> _OrderTaxLines;

        private EntitySet<OrderShippingAdd> _OrderShippingAdds;

        private EntitySet<OrderBillingAdd> _OrderBillingAdds;

        private EntitySet<OrderNote> _OrderNotes;

        private EntitySet<OrderAllocatedStock> _OrderAllocatedStocks;

        private EntitySet<OrderLineItem> _OrderLineItems;

        private EntitySet<OrderShippingLine> _OrderShippingLines;

        /// <summary>
        /// Holds the loaded or assigned Customer; customer_id carries the same link as a number,
        /// and the two setters below stop them from disagreeing.
        /// </summary>
        private EntityRef<Customer> _Customer;

        public Order()
        {
            // Each set is wired to an attach and a detach callback, so adding a child points its
            // Order at this order and removing it clears that property; the wiring lives only in
            // these instances, which is why the collection setters use Assign.
            this._OrderTaxLines = new EntitySet<OrderTaxLine>(new Action<OrderTaxLine>(this.attach_OrderTaxLines), new Action<OrderTaxLine>(this.detach_OrderTaxLines));
            this._OrderShippingAdds = new EntitySet<OrderShippingAdd>(new Action<OrderShippingAdd>(this.attach_OrderShippingAdds), new Action<OrderShippingAdd>(this.detach_OrderShippingAdds));
            this._OrderBillingAdds = new EntitySet<OrderBillingAdd>(new Action<OrderBillingAdd>(this.attach_OrderBillingAdds), new Action<OrderBillingAdd>(this.detach_OrderBillingAdds));
            this._OrderNotes = new EntitySet<OrderNote>(new Action<OrderNote>(this.attach_OrderNotes), new Action<OrderNote>(this.detach_OrderNotes));
            this._OrderAllocatedStocks = new EntitySet<OrderAllocatedStock>(new Action<OrderAllocatedStock>(this.attach_OrderAllocatedStocks), new Action<OrderAllocatedStock>(this.detach_OrderAllocatedStocks));
            this._OrderLineItems = new EntitySet<OrderLineItem>(new Action<OrderLineItem>(this.attach_OrderLineItems), new Action<OrderLineItem>(this.detach_OrderLineItems));
            this._OrderShippingLines = new EntitySet<OrderShippingLine>(new Action<OrderShippingLine>(this.attach_OrderShippingLines), new Action<OrderShippingLine>(this.detach_OrderShippingLines));
            // A default EntityRef has nothing loaded or assigned, so HasLoadedOrAssignedValue is
            // false and customer_id may be set directly on a fresh order until a Customer is
            // loaded or assigned.
            this._Customer = default(EntityRef<Customer>);
        }
        
        /// <summary>
        /// Database-generated like BranchID: left out of the INSERT and read back into _id after
        /// it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int id
        {
            get
            {
                return this._id;
            }
            set
            {
                if ((this._id != value))
                {
                    this.SendPropertyChanging();
                    this._id = value;
                    this.SendPropertyChanged("id");
                }
            }
        }
        
        /// <summary>
        /// OrderId is required and not generated, so the caller supplies it; the setter only writes
        /// this field and does not touch children already attached under the old value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderId", DbType="Int NOT NULL")]
        public int OrderId
        {
            get
            {
                return this._OrderId;
            }
            set
            {
                if ((this._OrderId != value))
                {
                    this.SendPropertyChanging();
                    this._OrderId = value;
                    this.SendPropertyChanged("OrderId");
                }
            }
        }
        
        /// <summary>
        /// A required int starting at 0; no association here links it to another order.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_parent_id", DbType="Int NOT NULL")]
        public int parent_id
        {
            get
            {
                return this._parent_id;
            }
            set
            {
                if ((this._parent_id != value))
                {
                    this.SendPropertyChanging();
                    this._parent_id = value;
                    this.SendPropertyChanged("parent_id");
                }
            }
        }
        
        /// <summary>
        /// number holds at most 50 characters, while order_key and created_via below are unbounded;
        /// all three must be non-null at submit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_number", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string number
        {
            get
            {
                return this._number;
            }
            set
            {
                if ((this._number != value))
                {
                    this.SendPropertyChanging();
                    this._number = value;
                    this.SendPropertyChanged("number");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_order_key", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
        public string order_key
        {
            get
            {
                return this._order_key;
            }
            set
            {
                if ((this._order_key != value))
                {
                    this.SendPropertyChanging();
                    this._order_key = value;
                    this.SendPropertyChanged("order_key");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_created_via", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
        public string created_via
        {
            get
            {
                return this._created_via;
            }
            set
            {
                if ((this._created_via != value))
                {
                    this.SendPropertyChanging();
                    this._created_via = value;
                    this.SendPropertyChanged("created_via");
                }
            }
        }
        
        /// <summary>
        /// status is a free string of at most 50 characters; nothing here ties it to the shipped,
        /// delivered, completed, cancelled or failed flags, which are set independently.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_status", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string status
        {
            get
            {
                return this._status;
            }
            set
            {
                if ((this._status != value))
                {
                    this.SendPropertyChanging();
                    this._status = value;
                    this.SendPropertyChanged("status");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_currency", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string currency
        {
            get
            {
                return this._currency;
            }
            set
            {
                if ((this._currency != value))
                {
                    this.SendPropertyChanging();
                    this._currency = value;
                    this.SendPropertyChanged("currency");
                }
            }
        }
        
        /// <summary>
        /// date_created and date_modified are required datetime columns; an unset DateTime field
        /// holds the type's minimum value, which lies below the range SQL Server's datetime type
        /// accepts, so each must be set before insert.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_date_created", DbType="DateTime NOT NULL")]
        public System.DateTime date_created
        {
            get
            {
                return this._date_created;
            }
            set
            {
                if ((this._date_created != value))
                {
                    this.SendPropertyChanging();
                    this._date_created = value;
                    this.SendPropertyChanged("date_created");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_date_modified", DbType="DateTime NOT NULL")]
        public System.DateTime date_modified
        {
            get
            {
                return this._date_modified;
            }
            set
            {
                if ((this._date_modified != value))
                {
                    this.SendPropertyChanging();
                    this._date_modified = value;
                    this.SendPropertyChanged("date_modified");
                }
            }
        }
        
        /// <summary>
        /// Amounts are stored as binary floating point; adding 0.1 and 0.2 as doubles gives a value
        /// slightly above 0.3, and the setter's guard compares exact binary values.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_discount_total", DbType="Float NOT NULL")]
        public double discount_total
        {
            get
            {
                return this._discount_total;
            }
            set
            {
                if ((this._discount_total != value))
                {
                    this.SendPropertyChanging();
                    this._discount_total = value;
                    this.SendPropertyChanged("discount_total");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_discount_tax", DbType="Float NOT NULL")]
        public double discount_tax
        {
            get
            {
                return this._discount_tax;
            }
            set
            {
                if ((this._discount_tax != value))
                {
                    this.SendPropertyChanging();
                    this._discount_tax = value;
                    this.SendPropertyChanged("discount_tax");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_shipping_total", DbType="Float NOT NULL")]
        public double shipping_total
        {
            get
            {
                return this._shipping_total;
            }
            set
            {
                if ((this._shipping_total != value))
                {
                    this.SendPropertyChanging();
                    this._shipping_total = value;
                    this.SendPropertyChanged("shipping_total");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_shipping_tax", DbType="Float NOT NULL")]
        public double shipping_tax
        {
            get
            {
                return this._shipping_tax;
            }
            set
            {
                if ((this._shipping_tax != value))
                {
                    this.SendPropertyChanging();
                    this._shipping_tax = value;
                    this.SendPropertyChanged("shipping_tax");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cart_tax", DbType="Float NOT NULL")]
        public double cart_tax
        {
            get
            {
                return this._cart_tax;
            }
            set
            {
                if ((this._cart_tax != value))
                {
                    this.SendPropertyChanging();
                    this._cart_tax = value;
                    this.SendPropertyChanged("cart_tax");
                }
            }
        }
        
        /// <summary>
        /// total and total_tax are stored as given; no code here derives them from the discount,
        /// shipping and cart tax fields, so their agreement depends on whoever sets them.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_total", DbType="Float NOT NULL")]
        public double total
        {
            get
            {
                return this._total;
            }
            set
            {
                if ((this._total != value))
                {
                    this.SendPropertyChanging();
                    this._total = value;
                    this.SendPropertyChanged("total");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_total_tax", DbType="Float NOT NULL")]
        public double total_tax
        {
            get
            {
                return this._total_tax;
            }
            set
            {
                if ((this._total_tax != value))
                {
                    this.SendPropertyChanging();
                    this._total_tax = value;
                    this.SendPropertyChanged("total_tax");
                }
            }
        }
        
        /// <summary>
        /// A required bit; a new order starts false.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prices_include_tax", DbType="Bit NOT NULL")]
        public bool prices_include_tax
        {
            get
            {
                return this._prices_include_tax;
            }
            set
            {
                if ((this._prices_include_tax != value))
                {
                    this.SendPropertyChanging();
                    this._prices_include_tax = value;
                    this.SendPropertyChanged("prices_include_tax");
                }
            }
        }
        
        /// <summary>
        /// customer_id is the foreign-key value the Customer association uses as ThisKey, matched
        /// against cust_id on the customer.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_customer_id", DbType="Int NOT NULL")]
        public int customer_id
        {
            get
            {
                return this._customer_id;
            }
            set
            {
                if ((this._customer_id != value))
                {
                    // Once the Customer reference is loaded or assigned, the number cannot change
                    // on its own, because it would then differ from that customer's cust_id; the
                    // exception comes before any event, so nothing is altered. Move an order by
                    // assigning Customer instead.
                    if (this._Customer.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._customer_id = value;
                    this.SendPropertyChanged("customer_id");
                }
            }
        }
        
        /// <summary>
        /// At most 50 characters and required.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_customer_ip_address", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string customer_ip_address
        {
            get
            {
                return this._customer_ip_address;
            }
            set
            {
                if ((this._customer_ip_address != value))
                {
                    this.SendPropertyChanging();
                    this._customer_ip_address = value;
                    this.SendPropertyChanged("customer_ip_address");
                }
            }
        }
        
        /// <summary>
        /// UpdateCheck.Never leaves this NText column out of the optimistic concurrency check at
        /// submit, since ntext values cannot be compared in the update's WHERE clause; a concurrent
        /// change to this column alone is therefore not reported as a conflict.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_customer_note", DbType="NText NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
        public string customer_note
        {
            get
            {
                return this._customer_note;
            }
            set
            {
                if ((this._customer_note != value))
                {
                    this.SendPropertyChanging();
                    this._customer_note = value;
                    this.SendPropertyChanged("customer_note");
                }
            }
        }
        
        /// <summary>
        /// payment_method and transaction_id are unbounded, payment_method_title holds at most 50
        /// characters; all are required.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_payment_method", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
        public string payment_method
        {
            get
            {
                return this._payment_method;
            }
            set
            {
                if ((this._payment_method != value))
                {
                    this.SendPropertyChanging();
                    this._payment_method = value;
                    this.SendPropertyChanged("payment_method");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_payment_method_title", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string payment_method_title
        {
            get
            {
                return this._payment_method_title;
            }
            set
            {
                if ((this._payment_method_title != value))
                {
                    this.SendPropertyChanging();
                    this._payment_method_title = value;
                    this.SendPropertyChanged("payment_method_title");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_transaction_id", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
        public string transaction_id
        {
            get
            {
                return this._transaction_id;
            }
            set
            {
                if ((this._transaction_id != value))
                {
                    this.SendPropertyChanging();
                    this._transaction_id = value;
                    this.SendPropertyChanged("transaction_id");
                }
            }
        }
        
        /// <summary>
        /// Required like the other dates, so even an order that has not been paid must carry a date
        /// within the column's range before insert.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_date_paid", DbType="DateTime NOT NULL")]
        public System.DateTime date_paid
        {
            get
            {
                return this._date_paid;
            }
            set
            {
                if ((this._date_paid != value))
                {
                    this.SendPropertyChanging();
                    this._date_paid = value;
                    this.SendPropertyChanged("date_paid");
                }
            }
        }
        
        /// <summary>
        /// shipped, delivered, is_split_order, awaiting_items and completed are independent
        /// required bits, all false on a new order.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_shipped", DbType="Bit NOT NULL")]
        public bool shipped
        {
            get
            {
                return this._shipped;
            }
            set
            {
                if ((this._shipped != value))
                {
                    this.SendPropertyChanging();
                    this._shipped = value;
                    this.SendPropertyChanged("shipped");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_delivered", DbType="Bit NOT NULL")]
        public bool delivered
        {
            get
            {
                return this._delivered;
            }
            set
            {
                if ((this._delivered != value))
                {
                    this.SendPropertyChanging();
                    this._delivered = value;
                    this.SendPropertyChanged("delivered");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_split_order", DbType="Bit NOT NULL")]
        public bool is_split_order
        {
            get
            {
                return this._is_split_order;
            }
            set
            {
                if ((this._is_split_order != value))
                {
                    this.SendPropertyChanging();
                    this._is_split_order = value;
                    this.SendPropertyChanged("is_split_order");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_awaiting_items", DbType="Bit NOT NULL")]
        public bool awaiting_items
        {
            get
            {
                return this._awaiting_items;
            }
            set
            {
                if ((this._awaiting_items != value))
                {
                    this.SendPropertyChanging();
                    this._awaiting_items = value;
                    this.SendPropertyChanged("awaiting_items");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_completed", DbType="Bit NOT NULL")]
        public bool completed
        {
            get
            {
                return this._completed;
            }
            set
            {
                if ((this._completed != value))
                {
                    this.SendPropertyChanging();
                    this._completed = value;
                    this.SendPropertyChanged("completed");
                }
            }
        }
        
        /// <summary>
        /// Required even for orders that are not completed, with the same range limit on the
        /// default value as date_created.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_date_completed", DbType="DateTime NOT NULL")]
        public System.DateTime date_completed
        {
            get
            {
                return this._date_completed;
            }
            set
            {
                if ((this._date_completed != value))
                {
                    this.SendPropertyChanging();
                    this._date_completed = value;
                    this.SendPropertyChanged("date_completed");
                }
            }
        }
        
        /// <summary>
        /// TimeSpan maps to SQL time, which holds only values from zero up to just under 24 hours;
        /// a fulfilment of 30 hours (1 day 6 hours) or any negative span does not fit the column.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fulfillment_time", DbType="Time NOT NULL")]
        public System.TimeSpan fulfillment_time
        {
            get
            {
                return this._fulfillment_time;
            }
            set
            {
                if ((this._fulfillment_time != value))
                {
                    this.SendPropertyChanging();
                    this._fulfillment_time = value;
                    this.SendPropertyChanged("fulfillment_time");
                }
            }
        }
        
        /// <summary>
        /// cancelled and failed are required bits that start false and are not checked against each
        /// other or against completed.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cancelled", DbType="Bit NOT NULL")]
        public bool cancelled
        {
            get
            {
                return this._cancelled;
            }
            set
            {
                if ((this._cancelled != value))
                {
                    this.SendPropertyChanging();
                    this._cancelled = value;
                    this.SendPropertyChanged("cancelled");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_failed", DbType="Bit NOT NULL")]
        public bool failed
        {
            get
            {
                return this._failed;
            }
            set
            {
                if ((this._failed != value))
                {
                    this.SendPropertyChanging();
                    this._failed = value;
                    this.SendPropertyChanged("failed");
                }
            }
        }
        
        /// <summary>
        /// Nullable and at most 10 characters; an 11-character reference does not fit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TrackingReference", DbType="NVarChar(10)")]
        public string TrackingReference
        {
            get
            {
                return this._TrackingReference;
            }
            set
            {
                if ((this._TrackingReference != value))
                {
                    this.SendPropertyChanging();
                    this._TrackingReference = value;
                    this.SendPropertyChanged("TrackingReference");
                }
            }
        }
        
        /// <summary>
        /// Children are the OrderTaxLine rows whose OrderId equals this order's OrderId column: for
        /// an order with id 7 and OrderId 1001, only tax lines with OrderId 1001 appear here.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Order_OrderTaxLine", Storage="_OrderTaxLines", ThisKey="OrderId", OtherKey="OrderId")]
        public EntitySet<OrderTaxLine> OrderTaxLines
        {
            get
            {
                return this._OrderTaxLines;
            }
            set
            {
                // Assign clears the existing set and adds the given items rather than swapping in
                // a new object, so the attach and detach callbacks from the constructor run for
                // the new contents.
                this._OrderTaxLines.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Order_OrderShippingAdd", Storage="_OrderShippingAdds", ThisKey="OrderId", OtherKey="OrderId")]
        public EntitySet<OrderShippingAdd> OrderShippingAdds
        {
            get
            {
                return this._OrderShippingAdds;
            }
            set
            {
                this._OrderShippingAdds.Assign(value);
            }
        }
        
        /// <summary>
        /// Billing addresses join through their Orderid column against this order's OrderId.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Order_OrderBillingAdd", Storage="_OrderBillingAdds", ThisKey="OrderId", OtherKey="Orderid")]
        public EntitySet<OrderBillingAdd> OrderBillingAdds
        {
            get
            {
                return this._OrderBillingAdds;
            }
            set
            {
                this._OrderBillingAdds.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Order_OrderNote", Storage="_OrderNotes", ThisKey="OrderId", OtherKey="OrderId")]
        public EntitySet<OrderNote> OrderNotes
        {
            get
            {
                return this._OrderNotes;
            }
            set
            {
                this._OrderNotes.Assign(value);
            }
        }
        
        /// <summary>
        /// Allocated stock joins through its OrderID column; it is still matched against OrderId
        /// here, not the identity id.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Order_OrderAllocatedStock", Storage="_OrderAllocatedStocks", ThisKey="OrderId", OtherKey="OrderID")]
        public EntitySet<OrderAllocatedStock> OrderAllocatedStocks
        {
            get
            {
                return this._OrderAllocatedStocks;
            }
            set
            {
                this._OrderAllocatedStocks.Assign(value);
            }
        }
        
        /// <summary>
        /// Line items join on OrderID as well, so they follow the OrderId value rather than the
        /// database key.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Order_OrderLineItem", Storage="_OrderLineItems", ThisKey="OrderId", OtherKey="OrderID")]
        public EntitySet<OrderLineItem> OrderLineItems
        {
            get
            {
                return this._OrderLineItems;
            }
            set
            {
                this._OrderLineItems.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Order_OrderShippingLine", Storage="_OrderShippingLines", ThisKey="OrderId", OtherKey="OrderId")]
        public EntitySet<OrderShippingLine> OrderShippingLines
        {
            get
            {
                return this._OrderShippingLines;
            }
            set
            {
                this._OrderShippingLines.Assign(value);
            }
        }
        
        /// <summary>
        /// IsForeignKey marks this side as holding the key: customer_id here matches cust_id on the
        /// Customer, each order has at most one customer, and the customer side keeps the matching
        /// collection Orders.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Customer_Order", Storage="_Customer", ThisKey="customer_id", OtherKey="cust_id", IsForeignKey=true)]
        public Customer Customer
        {
            get
            {
                return this._Customer.Entity;
            }
            set
            {
                // Read first so the previous customer can be unhooked after the new value is
                // checked.
                Customer previousValue = this._Customer.Entity;
                // Runs when the customer differs, or when the reference was never loaded or
                // assigned; so even assigning null to a fresh order goes through, sets customer_id
                // to 0 and marks the reference as assigned.
                if (((previousValue != value) 
                            || (this._Customer.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Cleared before removing the order from the old customer's Orders; if
                        // that removal leads back into this setter with null, previousValue is
                        // null and the reference is already assigned, so the nested call does
                        // nothing.
                        this._Customer.Entity = null;
                        previousValue.Orders.Remove(this);
                    }
                    // Written on the EntityRef directly, not through this property, so assigning
                    // it does not recurse.
                    this._Customer.Entity = value;
                    if ((value != null))
                    {
                        // Adding to the new customer's Orders keeps that side's collection in
                        // step; if the add leads back here with the same customer, previousValue
                        // equals value and the reference is assigned, so the nested call is a
                        // no-op.
                        value.Orders.Add(this);
                        // Writes the field, not the customer_id property, whose setter would throw
                        // now that the reference has a value; moving from a customer with cust_id
                        // 5 to one with cust_id 9 leaves customer_id at 9 and raises only a
                        // "Customer" changed event.
                        this._customer_id = value.cust_id;
                    }
                    else
                    {
                        // Detaching stores 0 rather than null because the column is a non-nullable
                        // int.
                        this._customer_id = default(int);
                    }
                    this.SendPropertyChanged("Customer");
                }
            }
        }
        
        /// <summary>
        /// Raised before changes to scalar properties and Customer, and also when any child is
        /// attached or detached.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        
        /// <summary>
        /// Not raised by the attach and detach callbacks, which only announce the coming change.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Also called from every attach and detach callback, so editing a child collection
        /// notifies listeners on this order as well as on the child.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Runs when an OrderTaxLine enters OrderTaxLines, including through Assign; it announces
        /// the change on this order and points the child's Order here, tying both ends together.
        /// </summary>
        private void attach_OrderTaxLines(OrderTaxLine entity)
        {
            this.SendPropertyChanging();
            entity.Order = this;
        }
        
        /// <summary>
        /// Runs when a tax line leaves the set; setting its Order to null is what unlinks the child
        /// from this order.
        /// </summary>
        private void detach_OrderTaxLines(OrderTaxLine entity)
        {
            this.SendPropertyChanging();
            entity.Order = null;
        }
        
        /// <summary>
        /// Shipping addresses follow the same pattern: the set's add calls this, so the child's
        /// Order always names the order whose set holds it.
        /// </summary>
        private void attach_OrderShippingAdds(OrderShippingAdd entity)
        {
            this.SendPropertyChanging();
            entity.Order = this;
        }
        
        /// <summary>
        /// Removing a shipping address from the set clears its Order, after first raising this
        /// order's changing event.
        /// </summary>
        private void detach_OrderShippingAdds(OrderShippingAdd entity)
        {
            this.SendPropertyChanging();
            entity.Order = null;
        }
        
        /// <summary>
        /// Billing addresses are linked on add in the same way, regardless of the different
        /// spelling of their key column.
        /// </summary>
        private void attach_OrderBillingAdds(OrderBillingAdd entity)
        {
            this.SendPropertyChanging();
            entity.Order = this;
        }
        
        /// <summary>
        /// Unlinks a billing address removed from OrderBillingAdds.
        /// </summary>
        private void detach_OrderBillingAdds(OrderBillingAdd entity)
        {
            this.SendPropertyChanging();
            entity.Order = null;
        }
        
        /// <summary>
        /// Notes added to OrderNotes are pointed at this order here.
        /// </summary>
        private void attach_OrderNotes(OrderNote entity)
        {
            this.SendPropertyChanging();
            entity.Order = this;
        }
        
        /// <summary>
        /// A note removed from OrderNotes has its Order cleared.
        /// </summary>
        private void detach_OrderNotes(OrderNote entity)
        {
            this.SendPropertyChanging();
            entity.Order = null;
        }
        
        /// <summary>
        /// Allocated stock rows added to the set are pointed at this order, announced first through
        /// SendPropertyChanging.
        /// </summary>
        private void attach_OrderAllocatedStocks(OrderAllocatedStock entity)
        {
            this.SendPropertyChanging();
            entity.Order = this;
        }
        
        /// <summary>
        /// Allocated stock removed from the set has its Order cleared.
        /// </summary>
        private void detach_OrderAllocatedStocks(OrderAllocatedStock entity)
        {
            this.SendPropertyChanging();
            entity.Order = null;
        }
        
        /// <summary>
        /// Line items added to OrderLineItems, including those passed through Assign, are pointed
        /// at this order here.
        /// </summary>
        private void attach_OrderLineItems(OrderLineItem entity)
        {
            this.SendPropertyChanging();
            entity.Order = this;
        }
        
        /// <summary>
        /// A line item removed from the set has its Order cleared after the change is announced.
        /// </summary>
        private void detach_OrderLineItems(OrderLineItem entity)
        {
            this.SendPropertyChanging();
            entity.Order = null;
        }
        
        /// <summary>
        /// Shipping lines added to the set are pointed at this order, the last of the seven
        /// matching attach callbacks.
        /// </summary>
        private void attach_OrderShippingLines(OrderShippingLine entity)
        {
            this.SendPropertyChanging();
            entity.Order = this;
        }
        
        /// <summary>
        /// A shipping line removed from OrderShippingLines has its Order cleared, after this order
        /// raises its changing event.
        /// </summary>
        private void detach_OrderShippingLines(OrderShippingLine entity)
        {
            this.SendPropertyChanging();
            entity.Order = null;
        }
    }
}
