/*
 * Drives one web panel that maintains CLAXWHM rows keyed by CLASS_CODE and WH_CODE, each carrying
 * twelve ACC_CODE columns. UID02103BUI sits between the view object, which reads the request and
 * renders the page, and the model, which performs default, retrieve, add, update, delete and
 * user-defined actions on a UID02103BE entity. OnInit copies the database name and event arguments
 * from the view, and Process later uses that name to open a writable StreamContext, hands it to
 * the model and runs the base processing. Default, add, update and delete commit only when the
 * model returns no exceptions, and Process rolls back on any exception and closes the context in
 * its finally block.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business;
using System.Web;
using System.Web.UI;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Panel controller: every handler reads the entity from _UID02103BV, passes it to _UID02103BM
    /// and writes the result, its exceptions and the event status and stage back to the view.
    /// </summary>
    public class UID02103BUI : BaseAction
    {
        /// <summary>
        /// Tag passed to every ZZTrace call so the log lines from this panel can be told apart.
        /// </summary>
        private const string ZFILE_NAME = "UID02103BC";
        private const string IXLELIN_EDITION = "MIN";

        /// <summary>
        /// One event-args object is reused across a request; OnRetrieve and OnUserDef set its
        /// UDEF_CODE and other fields before handing it to the model.
        /// </summary>
        private XEventArgs _XEventArgs = new XEventArgs();
        /// <summary>
        /// Model that performs the data work; Process must give it the transaction and call
        /// Initialize before any handler uses it.
        /// </summary>
        private UID02103BM _UID02103BM = new UID02103BM();

        private WebLookup objWebLookup = new WebLookup();
        private WebOption objWebOption = new WebOption();
        private WebCellsPanel oWebWxfPanel = new WebCellsPanel();

        private ZZCaptions _Captions = new ZZCaptions();

        /// <summary>
        /// View holding the request state, the panel context (ZZPanels) and the current entity;
        /// OnInit must run before its values are read elsewhere.
        /// </summary>
        private UID02103BV _UID02103BV = new UID02103BV();

        public UID02103BUI()
        {
        }

        /// <summary>
        /// Loads the entity for the event named by cDefined_Code: "LOOKUP" searches by column,
        /// "PICKUP" selects a row from encoded key data, "ACTIVETAB" restores saved panel state,
        /// and any other code (for example "NEXT" from OnDelete) only takes the class code from
        /// panel context before retrieving.
        /// </summary>
        public override void OnRetrieve(string cDefined_Code)
        {
            // The model receives the event code through _XEventArgs, so it can tell a lookup from
            // other retrieves.
            _XEventArgs.UDEF_CODE = cDefined_Code;

            // objEntity is the view's current entity, so the changes made below reach the model
            // through it.
            UID02103BE objEntity = _UID02103BV.Entity;

            // Every lookup branch stores the search text and column in ZZPanels under "UID02103B",
            // which is where the ACTIVETAB branch reads them back from.
            if (cDefined_Code == "LOOKUP")
            {
                if (_UID02103BV.ZZWebOption != "")
                {
                    // A specific column was chosen, so the lookup runs on just that column and the
                    // same column name is saved for later.
                    if (_UID02103BV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    {
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02103BV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02103BV.ZZWebOption;

                        _UID02103BV.ZZPanels["UID02103B", "lookup"] = _UID02103BV.ZZLookup;
                        _UID02103BV.ZZPanels["UID02103B", "column"] = _UID02103BV.ZZWebOption;
                    }
                    else
                    {
                        // "Any column" mode: builds a ';'-prefixed list of every CLAXWHM key and
                        // account column, e.g.
                        // ";CLAXWHM.CLASS_CODE;CLAXWHM.WH_CODE;CLAXWHM.ACC_CODE01;..." through
                        // ACC_CODE12, and sends it as the column name.
                        string ZZLookupColumn = "";

                        ZZLookupColumn += ";CLAXWHM.CLASS_CODE";
                        ZZLookupColumn += ";CLAXWHM.WH_CODE";
                        ZZLookupColumn += ";CLAXWHM.ACC_CODE01";
                        ZZLookupColumn += ";CLAXWHM.ACC_CODE02";
                        ZZLookupColumn += ";CLAXWHM.ACC_CODE03";
                        ZZLookupColumn += ";CLAXWHM.ACC_CODE04";
                        ZZLookupColumn += ";CLAXWHM.ACC_CODE05";
                        ZZLookupColumn += ";CLAXWHM.ACC_CODE06";
                        ZZLookupColumn += ";CLAXWHM.ACC_CODE07";
                        ZZLookupColumn += ";CLAXWHM.ACC_CODE08";
                        ZZLookupColumn += ";CLAXWHM.ACC_CODE09";
                        ZZLookupColumn += ";CLAXWHM.ACC_CODE10";
                        ZZLookupColumn += ";CLAXWHM.ACC_CODE11";
                        ZZLookupColumn += ";CLAXWHM.ACC_CODE12";

                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02103BV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = ZZLookupColumn;

                        _UID02103BV.ZZPanels["UID02103B", "lookup"] = _UID02103BV.ZZLookup;
                        // The panel context keeps the marker "ZZLOOKUP_ANY_COLUMN" rather than the
                        // built list, so restoring the tab reselects the same mode and the list is
                        // rebuilt on the next lookup.
                        _UID02103BV.ZZPanels["UID02103B", "column"] = "ZZLOOKUP_ANY_COLUMN";
                    }

                }
                else
                {
                    // With no option chosen the lookup defaults to CLASS_CODE, while the empty
                    // option is what gets saved in the panel context.
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02103BV.ZZLookup;
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "CLASS_CODE";

                    _UID02103BV.ZZPanels["UID02103B", "lookup"] = _UID02103BV.ZZLookup;
                    _UID02103BV.ZZPanels["UID02103B", "column"] = _UID02103BV.ZZWebOption;

                }
            }
            else if (cDefined_Code == "PICKUP")
            {
                // ZZEventOpts carries the selected row's key in the same form PK_DATA produces:
                // Base64-encoded "NAME=value" pairs joined by '|', which is why the separators and
                // DecodeBase64 are set to match before Split.
                Spliter objSpliter = new Spliter(_UID02103BV.ZZEventOpts);

                objSpliter.Separator = '|';
                objSpliter.Separatorb = '=';
                objSpliter.DecodeBase64 = true;
                objSpliter.Split();

                // The row's CLASS_CODE and WH_CODE are copied into the entity that is passed to
                // the model below.
                objEntity.CLASS_CODE = objSpliter["CLASS_CODE"];
                objEntity.WH_CODE = objSpliter["WH_CODE"];

            }
            else if (cDefined_Code == "ACTIVETAB")
            {
                // Restores the lookup text, column and stage saved in ZZPanels, so returning to
                // this tab shows the earlier search.
                _UID02103BV.ZZLookup = _UID02103BV.ZZPanels["UID02103B", "lookup"];
                _UID02103BV.ZZWebOption = _UID02103BV.ZZPanels["UID02103B", "column"];
                _UID02103BV.ZZEventStage = _UID02103BV.ZZPanels["UID02103B", "stage"];

                // The view status for the cells panel also comes back from the panel context.
                oWebWxfPanel.VIEW_STATUS = _UID02103BV.ZZPanels.getVContexts("UID02103B", "view_status");

                objEntity.CLASS_CODE = _UID02103BV.ZZPanels["UID02103A", "XCLASS_CODE"];
            }

            // After every branch the class code is set from the "UID02103A" panel context, so the
            // retrieve below uses that value rather than any class code set above; WH_CODE from
            // PICKUP is not touched here.
            objEntity.CLASS_CODE = _UID02103BV.ZZPanels["UID02103A", "XCLASS_CODE"];

            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");

            // The model fills objResult and sets DATA_STATUS_CODE; the entity starts as
            // "Unproven", so only a result the model marks "Verified" replaces the view's entity
            // below.
            UID02103BE objResult = _UID02103BM.Retrieves(_XEventArgs, objEntity);

            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objResult.DATA_STATUS_CODE + "");

            // Each exception's Name, Logistic and Refx are traced for diagnosis; they are handed
            // to the view at the end of the method.
            foreach (LogisticException objException in objResult.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + objException.Name + " - " + objException.Logistic + " - " + objException.Refx);
            }

            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objResult.Exceptions.Count + "");
            ZZTrace.Debug(ZFILE_NAME, objResult.CLASS_CODE);
            ZZTrace.Debug(ZFILE_NAME, objResult.WH_CODE);

            if (cDefined_Code == "LOOKUP")
            {
                // A result that is not "Verified" leaves the view's entity and its status and
                // stage unchanged.
                if (objResult.DATA_STATUS_CODE == "Verified")
                {
                    _UID02103BV.Entity = objResult;
                    _UID02103BV.ZZVIEW_STATUS_CODE = _UID02103BV.ZZEventStatus;
                    _UID02103BV.ZZVIEW_STAGEU_CODE = _UID02103BV.ZZEventStage;
                }
            }
            else
            {
                if (objResult.DATA_STATUS_CODE == "Verified")
                {
                    _UID02103BV.Entity = objResult;
                    _UID02103BV.ZZVIEW_STATUS_CODE = _UID02103BV.ZZEventStatus;
                    _UID02103BV.ZZVIEW_STAGEU_CODE = _UID02103BV.ZZEventStage;
                }
            }

            // Exceptions are copied to the view whatever the outcome, so the page can show them
            // even when the entity was kept.
            _UID02103BV.Exceptions = objResult.Exceptions;
        }

        /// <summary>
        /// Asks the model for a default-filled entity based on the current one and accepts it only
        /// when the model reports no exceptions.
        /// </summary>
        public override void OnDefault()
        {
            UID02103BE objResult = _UID02103BM.Default(_UID02103BV.Entity);

            if (objResult.Exceptions.Count == 0)
            {
                // Commits before the view is updated; with exceptions nothing is committed here,
                // and Process closes the transaction in its finally block.
                Trans.Commit();
                _UID02103BV.Entity = objResult;
                _UID02103BV.ZZVIEW_STATUS_CODE = _UID02103BV.ZZEventStatus;
                _UID02103BV.ZZVIEW_STAGEU_CODE = _UID02103BV.ZZEventStage;
            }
            _UID02103BV.Exceptions = objResult.Exceptions;
        }
        /// <summary>
        /// Saves the current entity through the model; on success the transaction is committed and
        /// the returned entity replaces the view's.
        /// </summary>
        public override void OnUpdate()
        {
            UID02103BE objResult = _UID02103BM.Update(_UID02103BV.Entity);

            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objResult.DATA_STATUS_CODE + "");

            foreach (LogisticException objException in objResult.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + objException.Name + " - " + objException.Logistic + " - " + objException.Refx);
            }

            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objResult.Exceptions.Count + "");

            // Any exception from the model blocks the commit and keeps the entity the user
            // submitted in the view.
            if (objResult.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID02103BV.Entity = objResult;
                _UID02103BV.ZZVIEW_STATUS_CODE = _UID02103BV.ZZEventStatus;
                _UID02103BV.ZZVIEW_STAGEU_CODE = _UID02103BV.ZZEventStage;
            }
            _UID02103BV.Exceptions = objResult.Exceptions;


        }

        /// <summary>
        /// Inserts the current entity through the model; commits and takes over the returned entity
        /// only when the model reports no exceptions.
        /// </summary>
        public override void OnAddNew()
        {
            UID02103BE objResult = _UID02103BM.AddNew(_UID02103BV.Entity);

            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objResult.DATA_STATUS_CODE + "");

            foreach (LogisticException objException in objResult.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + objException.Name + " - " + objException.Logistic + " - " + objException.Refx);
            }

            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objResult.Exceptions.Count + "");

            if (objResult.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID02103BV.Entity = objResult;
                _UID02103BV.ZZVIEW_STATUS_CODE = _UID02103BV.ZZEventStatus;
                _UID02103BV.ZZVIEW_STAGEU_CODE = _UID02103BV.ZZEventStage;
            }
            _UID02103BV.Exceptions = objResult.Exceptions;
        }

        /// <summary>
        /// Deletes the current row; on success it commits and then reloads via OnRetrieve("NEXT").
        /// </summary>
        public override void OnDelete()
        {
            UID02103BE objResult = _UID02103BM.Delete(_UID02103BV.Entity);

            if (objResult.Exceptions.Count == 0)
            {
                Trans.Commit();
                // "NEXT" matches none of OnRetrieve's named branches, so the reload takes the
                // class code from panel context and retrieves with it, replacing the view's entity
                // if the result is "Verified".
                OnRetrieve("NEXT");
                // Status and stage are set again after the reload, so the post-delete view state
                // comes from the event, as in the other handlers.
                _UID02103BV.ZZVIEW_STATUS_CODE = _UID02103BV.ZZEventStatus;
                _UID02103BV.ZZVIEW_STAGEU_CODE = _UID02103BV.ZZEventStage;
            }
            // Delete exceptions overwrite any exceptions the reload in OnRetrieve stored on the
            // view.
            _UID02103BV.Exceptions = objResult.Exceptions;
        }
        /// <summary>
        /// Runs a custom action: the action and defined codes, the current view status and the
        /// sender "UID02103B" all go to the model through _XEventArgs.
        /// </summary>
        public override void OnUserDef(string cAction_Code, string cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;
            _XEventArgs.Events = cAction_Code;
            _XEventArgs.STATUS_CODE = _UID02103BV.ZZVIEW_STATUS_CODE;
            _XEventArgs.Sender = "UID02103B";

            UID02103BE objResult = _UID02103BM.UserDefine(_XEventArgs, _UID02103BV.Entity);

            // Unlike add, update, delete and default, success here does not commit, so whatever
            // the model changes is left to be closed by Process.
            if (objResult.Exceptions.Count == 0)
            {
                _UID02103BV.Entity = objResult;
                _UID02103BV.ZZVIEW_STATUS_CODE = _UID02103BV.ZZEventStatus;
                _UID02103BV.ZZVIEW_STAGEU_CODE = _UID02103BV.ZZEventStage;
                ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
            }
            _UID02103BV.Exceptions = objResult.Exceptions;

        }
        /// <summary>
        /// Wraps the base processing in one writable transaction that the handlers commit; it
        /// relies on OnInit having set DbName first.
        /// </summary>
        public override void Process()
        {
            try
            {
                this.Trans = new StreamContext(this.DbName);
                Trans.Writeable = true;

                // The model must share this transaction, or its work would not be covered by the
                // handlers' Commit or the rollback below.
                _UID02103BM.Trans = this.Trans;
                _UID02103BM.ZZLiveBlock = _UID02103BV.ZZLiveBlock;
                _UID02103BM.Initialize();

                // Exceptions thrown by base.Process are caught below; LogisticException is shown
                // to the user, any other exception is only logged.
                base.Process();

                ZZTrace.Debug(ZFILE_NAME, "Process");
            }
            catch (LogisticException ex)
            {
                // Adding the business error to the view's list lets Render display it; the
                // transaction is then rolled back.
                _UID02103BV.Exceptions.Add(ex);

                ZZTrace.Error(ZFILE_NAME, ex);

                try
                {
                    // A rollback failure is logged and swallowed so the original error still
                    // reaches the view.
                    this.Trans.RollBack();
                }
                catch (Exception ex2)
                {
                    ZZTrace.Error(ZFILE_NAME, ex2);
                }
            }
            catch (Exception ex)
            {
                // Other exceptions are logged and rolled back, but not added to the view's
                // exceptions, so the page gets no message for them.
                ZZTrace.Error(ZFILE_NAME, ex);
                try
                {
                    this.Trans.RollBack();
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // Closes the context on every path, after a commit, a rollback or neither.
                this.Trans.Close();
                ZZTrace.Debug(ZFILE_NAME, "Finally");
            }
        }
        /// <summary>
        /// Lets the view read the request first, then copies the database name, event args and view
        /// status it parsed into this controller and the logon id into the model.
        /// </summary>
        public override void OnInit(HttpContext objHttpContext)
        {
            _UID02103BV.OnInit(objHttpContext);

            this.DbName = _UID02103BV.DbName;
            this.ZZEventArgs = _UID02103BV.ZZEventArgs;
            this.ZZVIEW_STATUS_CODE = _UID02103BV.ZZVIEW_STATUS_CODE;

            _UID02103BM.ZZLOGON_ID = _UID02103BV.ZZLOGON_ID;

            // setValue runs last, after the view has finished its own OnInit.
            _UID02103BV.setValue();
        }
        /// <summary>
        /// getValue runs before Render so the view writes out the state the handlers left behind.
        /// </summary>
        public override void Render(HtmlTextWriter objTextWriter)
        {
            _UID02103BV.getValue();
            _UID02103BV.Render(objTextWriter);
        }
    }

    /// <summary>
    /// One CLAXWHM row plus display names, the status and security fields, and the exceptions list
    /// the model returns; every string field starts as "" rather than null.
    /// </summary>
    public class UID02103BE : EntityObject
    {
    	/// <summary>
    	/// AttributeMapping ties each property to a table and column; CLASS_CODE and WH_CODE form
    	/// the key that PK_DATA encodes.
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
    	/// The name fields map to table "VARIABLE" rather than CLAXWHM.
    	/// </summary>
    	[AttributeMapping(TableName="VARIABLE",ColumnName="CLASS_NAME01")]
    	public string CLASS_NAME01
    	{ 
    		get {
    			return this._CLASS_NAME01; 
    		}
    		set {
    			this._CLASS_NAME01 = value; 
    		}
    	}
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
    	[AttributeMapping(TableName="VARIABLE",ColumnName="WH_NAME01")]
    	public string WH_NAME01
    	{ 
    		get {
    			return this._WH_NAME01; 
    		}
    		set {
    			this._WH_NAME01 = value; 
    		}
    	}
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
        /// Filled by the model; an empty list is what every handler checks before accepting a
        /// result, and OnRetrieve copies it to the view.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();


        string _CLASS_CODE = "";
        string _CLASS_NAME01 = "";
        string _WH_CODE = "";
        string _WH_NAME01 = "";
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




        string _DATA_ATVT_CODE = "";
        public string DATA_ATVT_CODE
        {
            get
            {
                return this._DATA_ATVT_CODE;
            }
            set
            {
                this._DATA_ATVT_CODE = value;
            }
        }


        /// <summary>
        /// Starts as "Unproven", so OnRetrieve ignores a result unless the model explicitly sets
        /// "Verified".
        /// </summary>
        string _DATA_STATUS_CODE = "Unproven";
        public string DATA_STATUS_CODE
        {
            get
            {
                return this._DATA_STATUS_CODE;
            }
            set
            {
                this._DATA_STATUS_CODE = value;
            }
        }

        string _ATVT_CODE = "";
        public string ATVT_CODE
        {
            get
            {
                return this._ATVT_CODE;
            }
            set
            {
                this._ATVT_CODE = value;
            }
        }

        string _P_DATA = "";
        public string P_DATA
        {
            get
            {
                return this._P_DATA;
            }
            set
            {
                this._P_DATA = value;
            }
        }

        /// <summary>
        /// A new Wxf is created per entity, so the property is non-null until something sets it to
        /// null.
        /// </summary>
        Wxf _Wxf = new Wxf();
        public Wxf Wxf
        {
            get
            {
                return this._Wxf;
            }
            set
            {
                this._Wxf = value;
            }
        }

        /// <summary>
        /// Builds the row key each time it is read: each "NAME=value" pair is Base64-encoded on its
        /// own and the two are joined with '|', e.g. CLASS_CODE "A" and WH_CODE "B" give
        /// Base64("CLASS_CODE=A") + "|" + Base64("WH_CODE=B"). OnRetrieve's PICKUP branch splits
        /// this format back into the two codes.
        /// </summary>
        public string PK_DATA
        {
            get
            {
                return ZZGeneral.Base64Encoder("CLASS_CODE=" + CLASS_CODE) + "|"
                     + ZZGeneral.Base64Encoder("WH_CODE=" + WH_CODE);
            }
        }

        string _USECURITY_CODE1 = "";
        public string USECURITY_CODE1
        {
            get
            {
                return this._USECURITY_CODE1;
            }
            set
            {
                this._USECURITY_CODE1 = value;
            }
        }

        string _USECURITY_CODE2 = "";
        public string USECURITY_CODE2
        {
            get
            {
                return this._USECURITY_CODE2;
            }
            set
            {
                this._USECURITY_CODE2 = value;
            }
        }

        string _USECURITY_CODE3 = "";
        public string USECURITY_CODE3
        {
            get
            {
                return this._USECURITY_CODE3;
            }
            set
            {
                this._USECURITY_CODE3 = value;
            }
        }

        string _USECURITY_CODE4 = "";
        public string USECURITY_CODE4
        {
            get
            {
                return this._USECURITY_CODE4;
            }
            set
            {
                this._USECURITY_CODE4 = value;
            }
        }

        string _USECURITY_CODE5 = "";
        public string USECURITY_CODE5
        {
            get
            {
                return this._USECURITY_CODE5;
            }
            set
            {
                this._USECURITY_CODE5 = value;
            }
        }

        string _USECURITY_CODE6 = "";
        public string USECURITY_CODE6
        {
            get
            {
                return this._USECURITY_CODE6;
            }
            set
            {
                this._USECURITY_CODE6 = value;
            }
        }

        /// <summary>
        /// The initial value is 50 until the model or view sets another.
        /// </summary>
        int _USECURITY_RIGHT = 50;
        public int USECURITY_RIGHT
        {
            get
            {
                return this._USECURITY_RIGHT;
            }
            set
            {
                this._USECURITY_RIGHT = value;
            }
        }


        /// <summary>
        /// Add and change audit stamps are held as plain strings, starting empty.
        /// </summary>
        string _UZADD_DATE = "";
        public string UZADD_DATE
        {
            get
            {
                return this._UZADD_DATE;
            }
            set
            {
                this._UZADD_DATE = value;
            }
        }

        string _UZADD_USER = "";
        public string UZADD_USER
        {
            get
            {
                return this._UZADD_USER;
            }
            set
            {
                this._UZADD_USER = value;
            }
        }

        string _UZCHG_DATE = "";
        public string UZCHG_DATE
        {
            get
            {
                return this._UZCHG_DATE;
            }
            set
            {
                this._UZCHG_DATE = value;
            }
        }

        string _UZCHG_USER = "";
        public string UZCHG_USER
        {
            get
            {
                return this._UZCHG_USER;
            }
            set
            {
                this._UZCHG_USER = value;
            }
        }

    }
}
