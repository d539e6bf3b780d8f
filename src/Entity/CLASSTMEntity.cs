using Dot.StreamObject;

namespace Ixlelin.Entity
{
    /// <summary>
    /// One row of CLASSTM: an item class and its name. The key is CLASS_CODE.
    /// </summary>
    public class CLASSTMEntity : EntityObject
    {
    	[AttributeMapping(TableName="CLASSTM",ColumnName="CLASS_CODE")]
    	public string CLASS_CODE
    	{ 
    		get {
    			return this._CLASS_CODE; 
    		}
    		set {
    			this._CLASS_CODE = value; 
    		}
    	}
    	[AttributeMapping(TableName="CLASSTM",ColumnName="CLASS_NAME01")]
    	public string CLASS_NAME01
    	{ 
    		get {
    			return this._CLASS_NAME01; 
    		}
    		set {
    			this._CLASS_NAME01 = value; 
    		}
    	}

        string _CLASS_CODE = "";
        string _CLASS_NAME01 = "";
    }
}
