/*
 * Holds one CLAXWHM row as a set of plain get/set properties, each over a private backing field
 * and each tagged with AttributeMapping, which names the table CLAXWHM and a column whose name
 * matches the property's own name. No property checks, trims or converts what it is given, so
 * every rule about the values lies with the code that fills or reads the entity. A new instance
 * reads "" for each string column, DateTime.MinValue for the two dates and 0 for ZSECURITY_RIGHT,
 * until something sets them.
 */
using Dot.StreamObject;
using System;

namespace Ixlelin.Entity
{
    /// <summary>
    /// One row of CLAXWHM: the twelve account codes of an item class in a warehouse, with who added and changed it and its security codes. The key is CLASS_CODE plus WH_CODE.
    /// </summary>
    public class CLAXWHMEntity : EntityObject
    {
    	/// <summary>
    	/// The setter stores whatever it gets; assigning null replaces the "" default, and the
    	/// getter then returns null rather than empty text.
    	/// </summary>
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="CLASS_CODE")]
    	public string CLASS_CODE
    	{ 
    		get {
    			return this._CLASS_CODE; 
    		}
    		set {
    			this._CLASS_CODE = value; 
    		}
    	}
    	/// <summary>
    	/// Like CLASS_CODE, this property takes any string, including null or one with surrounding
    	/// spaces, and stores it unchanged.
    	/// </summary>
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="WH_CODE")]
    	public string WH_CODE
    	{ 
    		get {
    			return this._WH_CODE; 
    		}
    		set {
    			this._WH_CODE = value; 
    		}
    	}
    	/// <summary>
    	/// ACC_CODE01 to ACC_CODE12 follow one pattern, with two-digit numbers in both the property
    	/// name and the tagged ColumnName; when adding or renaming one, keep the tag, the property
    	/// and its backing field in step.
    	/// </summary>
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="ACC_CODE01")]
    	public string ACC_CODE01
    	{ 
    		get {
    			return this._ACC_CODE01; 
    		}
    		set {
    			this._ACC_CODE01 = value; 
    		}
    	}
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="ACC_CODE02")]
    	public string ACC_CODE02
    	{ 
    		get {
    			return this._ACC_CODE02; 
    		}
    		set {
    			this._ACC_CODE02 = value; 
    		}
    	}
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="ACC_CODE03")]
    	public string ACC_CODE03
    	{ 
    		get {
    			return this._ACC_CODE03; 
    		}
    		set {
    			this._ACC_CODE03 = value; 
    		}
    	}
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="ACC_CODE04")]
    	public string ACC_CODE04
    	{ 
    		get {
    			return this._ACC_CODE04; 
    		}
    		set {
    			this._ACC_CODE04 = value; 
    		}
    	}
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="ACC_CODE05")]
    	public string ACC_CODE05
    	{ 
    		get {
    			return this._ACC_CODE05; 
    		}
    		set {
    			this._ACC_CODE05 = value; 
    		}
    	}
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="ACC_CODE06")]
    	public string ACC_CODE06
    	{ 
    		get {
    			return this._ACC_CODE06; 
    		}
    		set {
    			this._ACC_CODE06 = value; 
    		}
    	}
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="ACC_CODE07")]
    	public string ACC_CODE07
    	{ 
    		get {
    			return this._ACC_CODE07; 
    		}
    		set {
    			this._ACC_CODE07 = value; 
    		}
    	}
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="ACC_CODE08")]
    	public string ACC_CODE08
    	{ 
    		get {
    			return this._ACC_CODE08; 
    		}
    		set {
    			this._ACC_CODE08 = value; 
    		}
    	}
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="ACC_CODE09")]
    	public string ACC_CODE09
    	{ 
    		get {
    			return this._ACC_CODE09; 
    		}
    		set {
    			this._ACC_CODE09 = value; 
    		}
    	}
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="ACC_CODE10")]
    	public string ACC_CODE10
    	{ 
    		get {
    			return this._ACC_CODE10; 
    		}
    		set {
    			this._ACC_CODE10 = value; 
    		}
    	}
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="ACC_CODE11")]
    	public string ACC_CODE11
    	{ 
    		get {
    			return this._ACC_CODE11; 
    		}
    		set {
    			this._ACC_CODE11 = value; 
    		}
    	}
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="ACC_CODE12")]
    	public string ACC_CODE12
    	{ 
    		get {
    			return this._ACC_CODE12; 
    		}
    		set {
    			this._ACC_CODE12 = value; 
    		}
    	}
    	/// <summary>
    	/// A DateTime can't be null, so an unset add date reads DateTime.MinValue rather than an
    	/// empty value; check for that value before treating it as a real date.
    	/// </summary>
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="ZADD_DATE")]
    	public DateTime ZADD_DATE
    	{ 
    		get {
    			return this._ZADD_DATE; 
    		}
    		set {
    			this._ZADD_DATE = value; 
    		}
    	}
    	/// <summary>
    	/// Stored as given; the entity itself never fills in the current user.
    	/// </summary>
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="ZADD_USER")]
    	public string ZADD_USER
    	{ 
    		get {
    			return this._ZADD_USER; 
    		}
    		set {
    			this._ZADD_USER = value; 
    		}
    	}
    	/// <summary>
    	/// Reads DateTime.MinValue until set, as ZADD_DATE does; nothing here updates it when other
    	/// properties change.
    	/// </summary>
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="ZCHG_DATE")]
    	public DateTime ZCHG_DATE
    	{ 
    		get {
    			return this._ZCHG_DATE; 
    		}
    		set {
    			this._ZCHG_DATE = value; 
    		}
    	}
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="ZCHG_USER")]
    	public string ZCHG_USER
    	{ 
    		get {
    			return this._ZCHG_USER; 
    		}
    		set {
    			this._ZCHG_USER = value; 
    		}
    	}
    	/// <summary>
    	/// ZSECURITY_CODE1 to ZSECURITY_CODE6 are six parallel string columns, numbered with a
    	/// single digit, unlike the two-digit account codes; each starts as "".
    	/// </summary>
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="ZSECURITY_CODE1")]
    	public string ZSECURITY_CODE1
    	{ 
    		get {
    			return this._ZSECURITY_CODE1; 
    		}
    		set {
    			this._ZSECURITY_CODE1 = value; 
    		}
    	}
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="ZSECURITY_CODE2")]
    	public string ZSECURITY_CODE2
    	{ 
    		get {
    			return this._ZSECURITY_CODE2; 
    		}
    		set {
    			this._ZSECURITY_CODE2 = value; 
    		}
    	}
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="ZSECURITY_CODE3")]
    	public string ZSECURITY_CODE3
    	{ 
    		get {
    			return this._ZSECURITY_CODE3; 
    		}
    		set {
    			this._ZSECURITY_CODE3 = value; 
    		}
    	}
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="ZSECURITY_CODE4")]
    	public string ZSECURITY_CODE4
    	{ 
    		get {
    			return this._ZSECURITY_CODE4; 
    		}
    		set {
    			this._ZSECURITY_CODE4 = value; 
    		}
    	}
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="ZSECURITY_CODE5")]
    	public string ZSECURITY_CODE5
    	{ 
    		get {
    			return this._ZSECURITY_CODE5; 
    		}
    		set {
    			this._ZSECURITY_CODE5 = value; 
    		}
    	}
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="ZSECURITY_CODE6")]
    	public string ZSECURITY_CODE6
    	{ 
    		get {
    			return this._ZSECURITY_CODE6; 
    		}
    		set {
    			this._ZSECURITY_CODE6 = value; 
    		}
    	}
    	/// <summary>
    	/// The only integer column: it reads 0 until set, and the setter accepts any int, negative
    	/// ones included.
    	/// </summary>
    	[AttributeMapping(TableName="CLAXWHM",ColumnName="ZSECURITY_RIGHT")]
    	public int ZSECURITY_RIGHT
    	{ 
    		get {
    			return this._ZSECURITY_RIGHT; 
    		}
    		set {
    			this._ZSECURITY_RIGHT = value; 
    		}
    	}

        /// <summary>
        /// Each string backing field is initialised to "", so the getters of a new entity give
        /// empty text rather than null.
        /// </summary>
        string _CLASS_CODE = "";
        string _WH_CODE = "";
        string _ACC_CODE01 = "";
        string _ACC_CODE02 = "";
        string _ACC_CODE03 = "";
        string _ACC_CODE04 = "";
        string _ACC_CODE05 = "";
        string _ACC_CODE06 = "";
        string _ACC_CODE07 = "";
        string _ACC_CODE08 = "";
        string _ACC_CODE09 = "";
        string _ACC_CODE10 = "";
        string _ACC_CODE11 = "";
        string _ACC_CODE12 = "";
        /// <summary>
        /// No initializer, so this field starts at DateTime.MinValue, the default of the type.
        /// </summary>
        DateTime _ZADD_DATE;
        string _ZADD_USER = "";
        /// <summary>
        /// Also left at DateTime.MinValue until the ZCHG_DATE setter runs.
        /// </summary>
        DateTime _ZCHG_DATE;
        string _ZCHG_USER = "";
        string _ZSECURITY_CODE1 = "";
        string _ZSECURITY_CODE2 = "";
        string _ZSECURITY_CODE3 = "";
        string _ZSECURITY_CODE4 = "";
        string _ZSECURITY_CODE5 = "";
        string _ZSECURITY_CODE6 = "";
        /// <summary>
        /// No initializer, so ZSECURITY_RIGHT starts at 0.
        /// </summary>
        int _ZSECURITY_RIGHT;
    }
}
