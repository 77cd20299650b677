/*
 * Defines the client entity for one product row returned by the products domain service. Every
 * property setter does nothing when the new value equals the stored one; otherwise it validates
 * the value against the property's attributes, stores it and raises a notification. The four key
 * properties raise only RaisePropertyChanged, while the other properties wrap the store in a
 * RaiseDataMemberChanging/RaiseDataMemberChanged pair. GetIdentity combines the four key values
 * into the key that identifies an instance within its entity set.
 */
namespace GridViewDemos.Web
{
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Security;
    using System.ServiceModel.DomainServices.Client;
    using System.Xml.Serialization;


    /// <summary>
    /// The 'Alphabetical_list_of_product' entity class.
    /// </summary>
    /// <remarks>
    /// Alphabetical list of products
    /// </remarks>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/GridViewDemos.Web")]
    public sealed class Alphabetical_list_of_product : Entity
    {
        /// <summary>
        /// Backing fields are read and written only through the properties below, except in
        /// GetIdentity, which reads the key fields directly.
        /// </summary>
        private int? _categoryID;
        private string _categoryName;
        private bool _discontinued;
        private int _productID;
        private string _productName;
        private string _quantityPerUnit;
        private short? _reorderLevel;
        private int? _supplierID;
        private decimal? _unitPrice;
        private short? _unitsInStock;
        private short? _unitsOnOrder;

        /// <summary>
        /// Initializes a new instance of the <see cref="Alphabetical_list_of_product"/> class.
        /// </summary>
        public Alphabetical_list_of_product()
        {
        }

        /// <summary>
        /// Gets or sets the 'CategoryID' value.
        /// </summary>
        [DataMember()]
        public int? CategoryID
        {
            get
            {
                return this._categoryID;
            }
            set
            {
                // Nullable comparison: null to 5 counts as a change, while null to null does not,
                // so no event is raised and no validation runs.
                if ((this._categoryID != value))
                {
                    // Changing is raised before validation and the store, and Changed after it, so
                    // both notifications frame the actual assignment.
                    this.RaiseDataMemberChanging("CategoryID");
                    this.ValidateProperty("CategoryID", value);
                    this._categoryID = value;
                    this.RaiseDataMemberChanged("CategoryID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'CategoryName' value.
        /// </summary>
        [DataMember()]
        [Editable(false, AllowInitialValue=true)]
        [Key()]
        [Required()]
        [RoundtripOriginal()]
        [StringLength(15)]
        public string CategoryName
        {
            get
            {
                return this._categoryName;
            }
            set
            {
                // String inequality compares contents, so assigning an equal but distinct string
                // instance is ignored.
                if ((this._categoryName != value))
                {
                    // Key properties are marked non-editable except for their initial value and
                    // raise only RaisePropertyChanged, not the data member pair used by the
                    // non-key properties.
                    this.ValidateProperty("CategoryName", value);
                    this._categoryName = value;
                    this.RaisePropertyChanged("CategoryName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Discontinued' value.
        /// </summary>
        [DataMember()]
        [Editable(false, AllowInitialValue=true)]
        [Key()]
        [RoundtripOriginal()]
        public bool Discontinued
        {
            get
            {
                return this._discontinued;
            }
            set
            {
                // With a non-nullable bool, a new instance already holds false, so assigning false
                // raises nothing.
                if ((this._discontinued != value))
                {
                    this.ValidateProperty("Discontinued", value);
                    this._discontinued = value;
                    this.RaisePropertyChanged("Discontinued");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ProductID' value.
        /// </summary>
        [DataMember()]
        [Editable(false, AllowInitialValue=true)]
        [Key()]
        [RoundtripOriginal()]
        public int ProductID
        {
            get
            {
                return this._productID;
            }
            set
            {
                // ProductID defaults to 0 on a new instance, so assigning 0 neither validates nor
                // notifies.
                if ((this._productID != value))
                {
                    this.ValidateProperty("ProductID", value);
                    this._productID = value;
                    this.RaisePropertyChanged("ProductID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ProductName' value.
        /// </summary>
        [DataMember()]
        [Editable(false, AllowInitialValue=true)]
        [Key()]
        [Required()]
        [RoundtripOriginal()]
        [StringLength(40)]
        public string ProductName
        {
            get
            {
                return this._productName;
            }
            set
            {
                if ((this._productName != value))
                {
                    // Validation here applies the Required and 40-character limits before the
                    // field changes.
                    this.ValidateProperty("ProductName", value);
                    this._productName = value;
                    this.RaisePropertyChanged("ProductName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'QuantityPerUnit' value.
        /// </summary>
        [DataMember()]
        [StringLength(20)]
        public string QuantityPerUnit
        {
            get
            {
                return this._quantityPerUnit;
            }
            set
            {
                // QuantityPerUnit is optional, so null passes validation, but a value longer than
                // 20 characters is checked against the StringLength limit.
                if ((this._quantityPerUnit != value))
                {
                    this.RaiseDataMemberChanging("QuantityPerUnit");
                    this.ValidateProperty("QuantityPerUnit", value);
                    this._quantityPerUnit = value;
                    this.RaiseDataMemberChanged("QuantityPerUnit");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ReorderLevel' value.
        /// </summary>
        [DataMember()]
        public short? ReorderLevel
        {
            get
            {
                return this._reorderLevel;
            }
            set
            {
                // Lifted comparison on short?: a change from 10 to null is a change, so validation
                // and both notifications run.
                if ((this._reorderLevel != value))
                {
                    this.RaiseDataMemberChanging("ReorderLevel");
                    this.ValidateProperty("ReorderLevel", value);
                    this._reorderLevel = value;
                    this.RaiseDataMemberChanged("ReorderLevel");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'SupplierID' value.
        /// </summary>
        [DataMember()]
        public int? SupplierID
        {
            get
            {
                return this._supplierID;
            }
            set
            {
                if ((this._supplierID != value))
                {
                    this.RaiseDataMemberChanging("SupplierID");
                    this.ValidateProperty("SupplierID", value);
                    this._supplierID = value;
                    this.RaiseDataMemberChanged("SupplierID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'UnitPrice' value.
        /// </summary>
        [DataMember()]
        public decimal? UnitPrice
        {
            get
            {
                return this._unitPrice;
            }
            set
            {
                // Decimal equality ignores trailing zeros, so changing 1.0 to 1.00 is treated as
                // no change and raises nothing.
                if ((this._unitPrice != value))
                {
                    this.RaiseDataMemberChanging("UnitPrice");
                    this.ValidateProperty("UnitPrice", value);
                    this._unitPrice = value;
                    this.RaiseDataMemberChanged("UnitPrice");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'UnitsInStock' value.
        /// </summary>
        [DataMember()]
        public short? UnitsInStock
        {
            get
            {
                return this._unitsInStock;
            }
            set
            {
                if ((this._unitsInStock != value))
                {
                    this.RaiseDataMemberChanging("UnitsInStock");
                    this.ValidateProperty("UnitsInStock", value);
                    this._unitsInStock = value;
                    this.RaiseDataMemberChanged("UnitsInStock");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'UnitsOnOrder' value.
        /// </summary>
        [DataMember()]
        public short? UnitsOnOrder
        {
            get
            {
                return this._unitsOnOrder;
            }
            set
            {
                if ((this._unitsOnOrder != value))
                {
                    this.RaiseDataMemberChanging("UnitsOnOrder");
                    this.ValidateProperty("UnitsOnOrder", value);
                    this._unitsOnOrder = value;
                    this.RaiseDataMemberChanged("UnitsOnOrder");
                }
            }
        }

		/// <summary>
		/// Computes a value from the key properties of the 'Alphabetical_list_of_product' object.
		/// </summary>
		/// <returns>An object instance that uniquely identifies this 'Alphabetical_list_of_product' object.</returns>
		public override object GetIdentity()
		{
			// Identity needs both string keys; until CategoryName and ProductName are both set the
			// entity has no identity and null is returned, even though Discontinued and ProductID
			// always hold a value.
			if (((this._categoryName == null) 
						|| (this._productName == null)))
			{
				return null;
			}
			// The four key values are combined in a fixed order, so two instances holding ("A",
			// false, 1, "B") produce equal keys, while a difference in any one field yields a
			// different key.
			return EntityKey.Create(this._categoryName, this._discontinued, this._productID, this._productName);
		}
    }
}
