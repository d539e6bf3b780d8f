using Dot.StreamObject;

namespace Ixlelin.Entity
{
    /// <summary>
    /// One row of WHCDTBM: a warehouse and its name. The key is WH_CODE.
    /// </summary>
    public class WHCDTBMEntity : EntityObject
    {
    	[AttributeMapping(TableName="WHCDTBM",ColumnName="WH_CODE")]
    	public string WH_CODE
    	{ 
    		get {
    			return this._WH_CODE; 
    		}
    		set {
    			this._WH_CODE = value; 
    		}
    	}
    	[AttributeMapping(TableName="WHCDTBM",ColumnName="WH_NAME01")]
    	public string WH_NAME01
    	{ 
    		get {
    			return this._WH_NAME01; 
    		}
    		set {
    			this._WH_NAME01 = value; 
    		}
    	}

        string _WH_CODE = "";
        string _WH_NAME01 = "";
    }
}
