/*
 * Reads, checks, adds, updates and deletes CLAXWHM rows keyed by CLASS_CODE and WH_CODE, each
 * carrying twelve account codes, and lists rows through the QID02103B query. Initialize must run
 * first: it hands the base class's Trans, ZZLiveBlock and ZZLOGON_ID to the default, permission,
 * setting and conversion helpers. Search, Retrieves, AddNew, Update and Delete each start with a
 * document-right check for UID02103B, and AddNew and Update then run Verify, which checks both
 * keys against CLASSTM and WHCDTBM. Failures are appended to the entity's Exceptions list and the
 * same entity is returned. The query fields and _DataPermission.TABLE_NAME are shared and
 * reassigned by each call.
 */
using Dot.StreamObject;

using System;
using System.Collections.Generic;

using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// One instance holds per-call scratch state in its fields, so each public method overwrites
    /// the query, condition and result fields left by the previous call; values read from CLAXWHM,
    /// CLASSTM and WHCDTBM are copied into the UID02103BE entity the caller passes in.
    /// </summary>
    public class UID02103BM : BLogic
    {
        /// <summary>
        /// Source tag passed as the first argument of every ZZTrace.Debug call in this class.
        /// </summary>
        private const string ZFILE_NAME = "UID02103BM";
        private const string IXLELIN_EDITION = "MIN";

        /// <summary>
        /// Scratch query object replaced by each lookup; Retrieves declares a local of the same
        /// name for its work, while Verify, AddNew, Update and Delete assign this field.
        /// </summary>
        private CriteriaRetrieve objRetrieveEntity;
        /// <summary>
        /// Holds the rows of the latest untyped RetrieveEntitys call; only the first row is ever
        /// read from it.
        /// </summary>
        private List<EntityObject> objEntityContainer;
        /// <summary>
        /// Condition of whichever query was built last; the permission helper adds its clauses to
        /// this same object before the query runs.
        /// </summary>
        private Condition objCondition;
        /// <summary>
        /// Supplies default values through getDefault; its UID_CODE is set in the constructor and
        /// its context in Initialize.
        /// </summary>
        private Ixlelin.Framework.ZZDefault objDefault = new Ixlelin.Framework.ZZDefault();
        /// <summary>
        /// Shared data-permission helper whose TABLE_NAME is reassigned before most uses, so the
        /// value it holds at any moment is whatever the latest method left there.
        /// </summary>
        private Ixlelin.Framework.ZZDataPermission _DataPermission = new Ixlelin.Framework.ZZDataPermission();
        /// <summary>
        /// Document-right helper; it receives only ZZLiveBlock and Trans, and the logon id is
        /// passed on every AccessRight call instead.
        /// </summary>
        private Ixlelin.Framework.ZZDocsPermission _DocsPermission = new Ixlelin.Framework.ZZDocsPermission();
        /// <summary>
        /// Read by Retrieves for the ZZOrderByAsc sort setting.
        /// </summary>
        private Ixlelin.Framework.ZZSetting _Setting = new Ixlelin.Framework.ZZSetting();
        /// <summary>
        /// Turns the entity's DateTime audit fields into the string fields UZADD_DATE and
        /// UZCHG_DATE.
        /// </summary>
        private Ixlelin.Framework.Util.XConvert _Convert = new Ixlelin.Framework.Util.XConvert();

        public UID02103BM()
        {
            // Keys the default lookups by the same code, UID02103B, that the permission checks and
            // the SQL statement use.
            objDefault.UID_CODE = "UID02103B";
        }
        /// <summary>
        /// Must be called after the base BLogic has its Trans, ZZLiveBlock and ZZLOGON_ID and
        /// before any other method, because those references are copied into the helpers here;
        /// reassigning them on the base object later does not reach the helpers.
        /// </summary>
        public void Initialize()
        {
            objDefault.ZZLiveBlock = ZZLiveBlock;
            objDefault.Trans = Trans;
            objDefault.ZZLOGON_ID = ZZLOGON_ID;

            _Convert.ZZLiveBlock = ZZLiveBlock;
            _Convert.Trans = Trans;

            // 只有可存取的公司別的資料才能讀取

            _DataPermission.ZZLiveBlock = ZZLiveBlock;
            _DataPermission.Trans = Trans;
            _DataPermission.TABLE_NAME = "CLAXWHM";
            _DataPermission.ZZLOGON_ID = ZZLOGON_ID;
            // Loads the caller's access rights for CLAXWHM; AddNew resets TABLE_NAME and calls
            // this again before reading ACCESS_AUTH, since Verify has by then switched TABLE_NAME
            // to WHCDTBM.
            _DataPermission.DataAccessRight();

            // 借用ZZDocsPermission的AccessRight
            _DocsPermission.ZZLiveBlock = ZZLiveBlock;
            _DocsPermission.Trans = Trans;

            _Setting.ZZLOGON_ID = ZZLOGON_ID;
            _Setting.Trans = Trans;
        }

        /// <summary>
        /// Trims both keys in place, then collects every problem instead of stopping at the first:
        /// an empty key adds DataMiss, and a non-empty key is looked up in its master table
        /// (CLASSTM for CLASS_CODE, WHCDTBM for WH_CODE) under the data-permission condition. A key
        /// with no row, or whose row is not Verified, adds DataNotFd. For example, CLASS_CODE " A01
        /// " becomes "A01"; if WH_CODE is empty the result carries one DataMiss and only the
        /// CLASSTM lookup runs. The same entity object is returned.
        /// </summary>
        public UID02103BE Verify(UID02103BE _Entity)
        {
            // 去掉空白
            _Entity.CLASS_CODE = _Entity.CLASS_CODE.Trim();
            _Entity.WH_CODE = _Entity.WH_CODE.Trim();

            // 判斷PK是否空白
            if (Util.IsNullOrEmpty(_Entity.CLASS_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("CLASS_CODE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.WH_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataMiss", ""));
            }
            // 判斷是否存在CLASSTM
            if (!Util.IsNullOrEmpty(_Entity.CLASS_CODE))
            {
                // Top is 1 because only the first matching row is read.
                objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.CLASSTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("CLASS_CODE", _Entity.CLASS_CODE);

                // 增加存取條件判斷

                _DataPermission.TABLE_NAME = "CLASSTM";
                // AccessCondition runs with TABLE_NAME just set to CLASSTM and adds to this
                // lookup's condition before the query; the helper keeps that table name afterwards
                // unless the warehouse lookup changes it.
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

                //資料不存在
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("CLASS_CODE","DataNotFd",_Entity.CLASS_CODE));
                }
                else
                {
                    Ixlelin.Entity.CLASSTMEntity objEntity = (Ixlelin.Entity.CLASSTMEntity)objEntityContainer[0];
                    //有驗證過的資料
                    if (objEntity.Verified)
                    {
                        // The stored code overwrites the typed one, so the entity carries the
                        // value as saved in CLASSTM.
                        _Entity.CLASS_CODE = objEntity.CLASS_CODE;
                    }
                    //非製作資料要存在
                    else
                    {
                        // A row that exists but is not Verified counts as missing, with the same
                        // DataNotFd error as no row at all.
                        _Entity.Exceptions.Add(new LogisticException("CLASS_CODE", "DataNotFd", _Entity.CLASS_CODE));
                    }
                }
            }
            // 判斷是否存在WHCDTBM
            if (!Util.IsNullOrEmpty(_Entity.WH_CODE))
            {
                // Same check against WHCDTBM; after it runs, _DataPermission.TABLE_NAME is left at
                // WHCDTBM.
                objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.WHCDTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("WH_CODE", _Entity.WH_CODE);

                // 增加存取條件判斷

                _DataPermission.TABLE_NAME = "WHCDTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

                //資料不存在
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("WH_CODE","DataNotFd",_Entity.WH_CODE));
                }
                else
                {
                    Ixlelin.Entity.WHCDTBMEntity objEntity = (Ixlelin.Entity.WHCDTBMEntity)objEntityContainer[0];
                    //有驗證過的資料
                    if (objEntity.Verified)
                    {
                        _Entity.WH_CODE = objEntity.WH_CODE;
                    }
                    //非製作資料要存在
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataNotFd", _Entity.WH_CODE));
                    }
                }
            }

            return _Entity;
        }

        /// <summary>
        /// Verify returns the entity it was given, so the new list holds the same objects as the
        /// input, each already trimmed and carrying its own errors; an empty input gives an empty
        /// list.
        /// </summary>
        public List<UID02103BE> Verify(List<UID02103BE> _Entitys)
        {
            List<UID02103BE> newEntitys = new List<UID02103BE>();
            foreach (UID02103BE _Entity in _Entitys)
            {
                newEntitys.Add(Verify(_Entity));
            }
            return newEntitys;
        }

        /// <summary>
        /// Passes each field's name and current value to objDefault.getDefault, keyed by UID_CODE
        /// UID02103B, and stores the result back on the same entity. CLASS_CODE itself is not
        /// defaulted, only the class name, the warehouse code and name, and the twelve account
        /// codes.
        /// </summary>
        public UID02103BE Default(UID02103BE _Entity)
        {
            _Entity.CLASS_NAME01 = objDefault.getDefault("CLASS_NAME01", _Entity.CLASS_NAME01);
            _Entity.WH_CODE = objDefault.getDefault("WH_CODE", _Entity.WH_CODE);
            _Entity.WH_NAME01 = objDefault.getDefault("WH_NAME01", _Entity.WH_NAME01);
            _Entity.ACC_CODE01 = objDefault.getDefault("ACC_CODE01", _Entity.ACC_CODE01);
            _Entity.ACC_CODE02 = objDefault.getDefault("ACC_CODE02", _Entity.ACC_CODE02);
            _Entity.ACC_CODE03 = objDefault.getDefault("ACC_CODE03", _Entity.ACC_CODE03);
            _Entity.ACC_CODE04 = objDefault.getDefault("ACC_CODE04", _Entity.ACC_CODE04);
            _Entity.ACC_CODE05 = objDefault.getDefault("ACC_CODE05", _Entity.ACC_CODE05);
            _Entity.ACC_CODE06 = objDefault.getDefault("ACC_CODE06", _Entity.ACC_CODE06);
            _Entity.ACC_CODE07 = objDefault.getDefault("ACC_CODE07", _Entity.ACC_CODE07);
            _Entity.ACC_CODE08 = objDefault.getDefault("ACC_CODE08", _Entity.ACC_CODE08);
            _Entity.ACC_CODE09 = objDefault.getDefault("ACC_CODE09", _Entity.ACC_CODE09);
            _Entity.ACC_CODE10 = objDefault.getDefault("ACC_CODE10", _Entity.ACC_CODE10);
            _Entity.ACC_CODE11 = objDefault.getDefault("ACC_CODE11", _Entity.ACC_CODE11);
            _Entity.ACC_CODE12 = objDefault.getDefault("ACC_CODE12", _Entity.ACC_CODE12);
            return _Entity;
        }

        /// <summary>
        /// Same pattern as the list Verify: the returned list holds the input entities, changed in
        /// place.
        /// </summary>
        public List<UID02103BE> Default(List<UID02103BE> _Entitys)
        {
            List<UID02103BE> newEntitys = new List<UID02103BE>();
            foreach (UID02103BE _Entity in _Entitys)
            {
                newEntitys.Add(Default(_Entity));
            }
            return newEntitys;
        }

        /// <summary>
        /// Without the ACCESS right, returns at once with NotAccessRight and no Wxf. Otherwise
        /// prepares the QID02103B statement, passes three caller filter pairs, reads the rows and
        /// writes each into a new Wxf together with a PK_DATA string built from its key columns,
        /// then attaches the Wxf to the entity.
        /// </summary>
        public UID02103BE Search(XEventArgs objEventArgs, UID02103BE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02103B", ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02103B", "NotAccessRight", ""));
                return _Entity;
            }

            ZZSQLStatement objSQLStatement = new ZZSQLStatement();
            objSQLStatement.Trans = Trans;
            objSQLStatement.UID_CODE = "UID02103B";
            objSQLStatement.ZZLiveBlock = ZZLiveBlock;
            // Asks for one row more than the caller's Top, e.g. Top 50 gives Restrict 51;
            // QueryRows.Top is set from this same value below.
            objSQLStatement.Restrict = (objEventArgs.Top + 1);

            // Prepares the named statement; its oZZQLite is taken only after this call.
            objSQLStatement.Process("QID02103B");

            ZZQLite objQLite = objSQLStatement.oZZQLite;
            // The pairs come from event data T1/V1, T2/V2 and T3/V3, each with an empty first
            // argument, and all three calls are made whether or not the caller filled them.
            objQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            objQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            objQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
            // Make produces SQLStatement from the prepared query plus these clauses; the command
            // text is read only after this.
            objQLite.Make();

            QueryRows objQueryRows = new QueryRows(Trans);
            objQueryRows.CommandText = objQLite.SQLStatement;
            objQueryRows.Top = objSQLStatement.Restrict;
            objQueryRows.Open();

            // Declares one Wxf column per attribute mapping, in mapping order, between
            // XDeclareStart and XDeclareFinal.
            Wxf objWxf = new Wxf();
            objWxf.XDeclareStart();
            foreach (AttributeMapping objAttributeMapping in objQLite.AttributeMappings)
            {
                objWxf.XDeclare(objAttributeMapping);
            }
            objWxf.XDeclareFinal();

            Framework.ZZCOLUMN oColumn = new Framework.ZZCOLUMN();
            oColumn.Trans = Trans;
            //把所有欄位資料讀到Stream中，PK則展開為PK_DATA
            while (!objQueryRows.EOF)
            {
                // Reset for every row so key text never carries over from the previous record.
                string sPK_DATA = "";
                objWxf.AddNew();
                //把欄位資料塞入pStream
                int i = 0;
                // Column i of the query row is paired with the i-th mapping, so the SQL column
                // order must match the AttributeMappings order for values to land in the right Wxf
                // fields.
                foreach (AttributeMapping objAttributeMapping in objQLite.AttributeMappings)
                {
                    object objValue = objQueryRows[i];
                    objWxf[objAttributeMapping.Name] = objValue;

                    // Loads the metadata of this table and column into the shared oColumn, whose
                    // PK_COLUMN_BIT is read right after; the one object is reused for every column
                    // of every row.
                    oColumn.getDefault(objAttributeMapping.TableName, objAttributeMapping.ColumnName);
                    if (oColumn.PK_COLUMN_BIT == true)
                    {
                        if (sPK_DATA != "")
                        {
                            sPK_DATA = sPK_DATA + "|";
                        }
                        // Key parts are joined with "|", each encoded separately. For key columns
                        // CLASS_CODE = A01 then WH_CODE = W1 the result is
                        // Base64Encoder("CLASS_CODE=A01") + "|" + Base64Encoder("WH_CODE=W1"); a
                        // row with no key columns keeps an empty PK_DATA.
                        sPK_DATA = sPK_DATA + Framework.Util.ZZGeneral.Base64Encoder(objAttributeMapping.ColumnName + "=" + objValue);
                    }
                    i = i + 1;

                }
                objWxf.PK_DATA = sPK_DATA;
                // AddNew opened this Wxf row, the assignments filled it, and Update commits it
                // before the cursor moves on.
                objWxf.Update();
                objQueryRows.MoveNext();
            }
            objQueryRows.Close();

            _Entity.Wxf = objWxf;

            return _Entity;
        }

        /// <summary>
        /// Loads at most Top CLAXWHM rows, filtered and ordered by UDEF_CODE, copies only the first
        /// into the entity, and fills CLASS_NAME01 and WH_NAME01 from CLASSTM and WHCDTBM. An empty
        /// result adds an end or blank error for the navigation codes, nothing for LOOKUP and
        /// ACTIVETAB, and for CANCEL marks the entity Verified.
        /// </summary>
        public UID02103BE Retrieves(XEventArgs objEventArgs, UID02103BE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02103B", ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02103B", "NotAccessRight",""));
                return _Entity;
            }

            List<UID02103BE> entitys = new List<UID02103BE>();
            // This local hides the field of the same name, so every later use in this method, the
            // master lookups included, reassigns the local; objCondition is still the shared
            // field.
            CriteriaRetrieve objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.CLAXWHMEntity));
            objRetrieveEntity.Top = objEventArgs.Top;
            objCondition = objRetrieveEntity.NewCondition();
            // Direction flag from the ZZOrderByAsc setting; LAST and PREV invert it so the wanted
            // row comes first in the result.
            bool bOrderByAsc = _Setting.getBoolean("ZZOrderByAsc", "YES"); 
            switch (objEventArgs.UDEF_CODE)
            {
                // FIRST and LAST sort by CLASS_CODE then WH_CODE and take row 0, giving the lowest
                // or highest key pair in the configured direction.
                case "FIRST":
                    objRetrieveEntity.OrderBy("CLASS_CODE", bOrderByAsc);
                    objRetrieveEntity.OrderBy("WH_CODE", bOrderByAsc);
                    break;
                case "LAST":
                    objRetrieveEntity.OrderBy("CLASS_CODE", !bOrderByAsc);
                    objRetrieveEntity.OrderBy("WH_CODE", !bOrderByAsc);
                    break;
                // With ascending order and no P_DATA the condition is WH_CODE greater than the
                // current WH_CODE; combined with the CLASS_CODE equality added after the switch, a
                // current A01/W1 yields the next warehouse under A01. With P_DATA set, the step is
                // CLASS_CODE greater than P_DATA instead. Descending order flips each comparison.
                case "NEXT":
                    if (_Entity.P_DATA == "")
                    {
                        if (bOrderByAsc)
                        {
                            objCondition.GreaterThan("WH_CODE", _Entity.WH_CODE);
                        }
                        else
                        {
                            objCondition.LessThan("WH_CODE", _Entity.WH_CODE);
                        }
                    }
                    else
                    {
                        if (bOrderByAsc)
                        {
                            objCondition.GreaterThan("CLASS_CODE", _Entity.P_DATA);
                        }
                        else
                        {
                            objCondition.LessThan("CLASS_CODE", _Entity.P_DATA);
                        }
                    }
                    objRetrieveEntity.OrderBy("CLASS_CODE", bOrderByAsc);
                    objRetrieveEntity.OrderBy("WH_CODE", bOrderByAsc);
                    break;
                // PREV compares WH_CODE the opposite way and reverses both sort keys, so in
                // ascending mode row 0 is the nearest smaller warehouse; CLASS_CODE stays fixed
                // only through the equality added after the switch.
                case "PREV":
                    if (bOrderByAsc)
                    {
                        objCondition.LessThan("WH_CODE", _Entity.WH_CODE);
                    }
                    else
                    {
                        objCondition.GreaterThan("WH_CODE", _Entity.WH_CODE);
                    }
                    objRetrieveEntity.OrderBy("CLASS_CODE", !bOrderByAsc);
                    objRetrieveEntity.OrderBy("WH_CODE", !bOrderByAsc);
                    break;
                // No key condition is added here; the record is picked by the CLASS_CODE equality
                // added after the switch.
                case "CANCEL":
                    //使用PK讀取
                    objRetrieveEntity.OrderBy("CLASS_CODE", bOrderByAsc);
                    break;
                // Builds one Expression per column named in LOOKUP_COLUMN_NAME, all matched
                // against the same LOOKUP_DATA.
                case "LOOKUP":
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...["+objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...["+objEventArgs.Data["LOOKUP_DATA"]);
                    String LOOKUP_COLUMN_NAME = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                    String LOOKUP_DATA = objEventArgs.Data["LOOKUP_DATA"];
                    // A ";" is appended before splitting, so "CLASS_CODE;WH_CODE" becomes
                    // "CLASS_CODE;WH_CODE;" and splits into CLASS_CODE, WH_CODE and an empty last
                    // entry, each of which is passed to Expression.
                    LOOKUP_COLUMN_NAME = LOOKUP_COLUMN_NAME + ";";
                    String[] LOOKUP_COLUMNS = LOOKUP_COLUMN_NAME.Split(new char[] { ';' });
                    for (int i = 0; i < LOOKUP_COLUMNS.Length; i++)
                    {
                        String sColumnName = LOOKUP_COLUMNS[i];
                        // When event data holds more than one entry, each expression goes into its
                        // own sub-condition from NewCondition; otherwise all are added straight
                        // onto objCondition.
                        if (objEventArgs.Data.Count > 1)
                        {
                            Condition objSubCondition = objCondition.NewCondition();
                            objSubCondition.Expression(sColumnName, LOOKUP_DATA);
                        }
                        else
                        {
                            objCondition.Expression(sColumnName, LOOKUP_DATA);
                        }
                    }
                    objRetrieveEntity.OrderBy("CLASS_CODE", bOrderByAsc);
                    break;
                // Filters on WH_CODE only when it is non-empty; an empty WH_CODE leaves only the
                // later CLASS_CODE equality and the permission clause.
                case "ACTIVETAB":
                    //使用FK讀取，其FK為WH_CODE
                    if (_Entity.WH_CODE != "")
                    {
                        objCondition.Equals("WH_CODE", _Entity.WH_CODE);
                    }
                    objRetrieveEntity.OrderBy("CLASS_CODE", bOrderByAsc);
                    break;
                // Any other code, an empty one included, filters by equality on each non-empty
                // key; with both keys empty only the permission clause limits the rows.
                default:
                    if (_Entity.CLASS_CODE != "")
                    {
                        objCondition.Equals("CLASS_CODE", _Entity.CLASS_CODE);
                    }
                    if (_Entity.WH_CODE != "")
                    {
                        objCondition.Equals("WH_CODE", _Entity.WH_CODE);
                    }
                    objRetrieveEntity.OrderBy("CLASS_CODE", bOrderByAsc);
                    break;
            }


            // 增加存取條件判斷

            _DataPermission.AccessCondition(objCondition);

            //額外加入條件判斷
            if (!Util.IsNullOrEmpty(_Entity.CLASS_CODE))
            {
                // Runs after the switch for every UDEF_CODE, so a non-empty incoming CLASS_CODE
                // always limits the result to that class on top of any NEXT, PREV, LOOKUP or
                // ACTIVETAB condition. The permission clause just before it uses whatever
                // TABLE_NAME the shared helper holds at this point.
                objCondition.Equals("CLASS_CODE", _Entity.CLASS_CODE);
            }

            List<Ixlelin.Entity.CLAXWHMEntity> objEntitys = Trans.RetrieveEntitys<Ixlelin.Entity.CLAXWHMEntity>(objRetrieveEntity);
            ZZTrace.Debug(ZFILE_NAME, "...123456..."+"["+objEntitys.Count);

            // Empty results map to DataEOF for NEXT, DataBOF for PREV and DataBlank for FIRST or
            // LAST, returning the entity otherwise unchanged; LOOKUP and ACTIVETAB return it with
            // no error.
            if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
            {
                _Entity.Exceptions.Add(new LogisticException("CLASS_CODE", "DataEOF", "DataEOF"));
                return _Entity;
            }
            else if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
            {
                _Entity.Exceptions.Add(new LogisticException("CLASS_CODE", "DataBOF", "DataBOF"));
                return _Entity;
            }
            else if (objEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
            {
                _Entity.Exceptions.Add(new LogisticException("CLASS_CODE", "DataBlank", "DataBlank"));
                return _Entity;
            }
            else if (objEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "LOOKUP"))
            {
            }
            else if (objEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "ACTIVETAB"))
            {
            }
            else if (objEntitys.Count == 0)
            {
                // Other codes with no row return without an error; only CANCEL also marks the
                // entity Verified.
                if (objEventArgs.UDEF_CODE == "CANCEL")
                {
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
            }
            else
            {
                // Only the first row is used, even when Top allowed more.
                Ixlelin.Entity.CLAXWHMEntity objEntity = objEntitys[0];

                ZZTrace.IXLELIN_DEBUG_LOG = true;

               
                _Entity.CLASS_CODE = objEntity.CLASS_CODE;
                _Entity.WH_CODE = objEntity.WH_CODE;
                _Entity.ACC_CODE01 = objEntity.ACC_CODE01;
                _Entity.ACC_CODE02 = objEntity.ACC_CODE02;
                _Entity.ACC_CODE03 = objEntity.ACC_CODE03;
                _Entity.ACC_CODE04 = objEntity.ACC_CODE04;
                _Entity.ACC_CODE05 = objEntity.ACC_CODE05;
                _Entity.ACC_CODE06 = objEntity.ACC_CODE06;
                _Entity.ACC_CODE07 = objEntity.ACC_CODE07;
                _Entity.ACC_CODE08 = objEntity.ACC_CODE08;
                _Entity.ACC_CODE09 = objEntity.ACC_CODE09;
                _Entity.ACC_CODE10 = objEntity.ACC_CODE10;
                _Entity.ACC_CODE11 = objEntity.ACC_CODE11;
                _Entity.ACC_CODE12 = objEntity.ACC_CODE12;
                // Audit dates go through _Convert.ToDateTimeString into string fields, and the six
                // security codes are copied across under their U-prefixed names.
                _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
                _Entity.UZADD_USER = objEntity.ZADD_USER;
                _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
                _Entity.UZCHG_USER = objEntity.ZCHG_USER;
                _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
                _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
                _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
                _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
                _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
                _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;
                ZZTrace.Debug(ZFILE_NAME, "_Entity.CLASS_CODE="+_Entity.CLASS_CODE);
                if (!Util.IsNullOrEmpty(_Entity.CLASS_CODE))
                {
                    // Looks up the class name for the row just read; CLASS_NAME01 is set only when
                    // a Verified CLASSTM row is found, otherwise it keeps whatever the caller
                    // sent.
                    objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.CLASSTMEntity));
                    objRetrieveEntity.Top = 1;
                    objCondition = objRetrieveEntity.NewCondition();
                    objCondition.Equals("CLASS_CODE", _Entity.CLASS_CODE);

                    // 增加存取條件判斷

                    _DataPermission.TABLE_NAME = "CLASSTM";
                    _DataPermission.AccessCondition(objCondition);
                    objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME, "CLASSTM"+objEntityContainer.Count);

                    if (objEntityContainer.Count > 0)
                    {
                        Ixlelin.Entity.CLASSTMEntity objCLASSTMEntity = (Ixlelin.Entity.CLASSTMEntity)objEntityContainer[0];
                        if (objCLASSTMEntity.Verified)
                        {
                            _Entity.CLASS_CODE = objCLASSTMEntity.CLASS_CODE;
                            _Entity.CLASS_NAME01 = objCLASSTMEntity.CLASS_NAME01;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                    }
                }
                ZZTrace.Debug(ZFILE_NAME, "_Entity.WH_CODE="+_Entity.WH_CODE);
                if (!Util.IsNullOrEmpty(_Entity.WH_CODE))
                {
                    // Same for WH_NAME01 from WHCDTBM, leaving TABLE_NAME at WHCDTBM afterwards.
                    objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.WHCDTBMEntity));
                    objRetrieveEntity.Top = 1;
                    objCondition = objRetrieveEntity.NewCondition();
                    objCondition.Equals("WH_CODE", _Entity.WH_CODE);

                    // 增加存取條件判斷

                    _DataPermission.TABLE_NAME = "WHCDTBM";
                    _DataPermission.AccessCondition(objCondition);
                    objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME, "WHCDTBM"+objEntityContainer.Count);

                    if (objEntityContainer.Count > 0)
                    {
                        Ixlelin.Entity.WHCDTBMEntity objWHCDTBMEntity = (Ixlelin.Entity.WHCDTBMEntity)objEntityContainer[0];
                        if (objWHCDTBMEntity.Verified)
                        {
                            _Entity.WH_CODE = objWHCDTBMEntity.WH_CODE;
                            _Entity.WH_NAME01 = objWHCDTBMEntity.WH_NAME01;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                    }
                }
                // Reached only when a CLAXWHM row was found, whatever the outcome of the two name
                // lookups.
                _Entity.DATA_STATUS_CODE = "Verified";
            }

            return _Entity;
        }

        /// <summary>
        /// Checks the ADDNEW right and runs Verify, returning on any error; then probes CLAXWHM for
        /// the same key pair and refuses with DataExist if a Verified row is there. Otherwise it
        /// stamps creation data and security codes, saves the new row and fills the display names.
        /// </summary>
        public UID02103BE AddNew(UID02103BE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02103B", ZZLOGON_ID, "ADDNEW"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02103B", "NotAddnewRight", ""));
                return _Entity;
            }

            // Marks the entity with the action being performed; the returned entity keeps this
            // value even when the add is refused.
            _Entity.ATVT_CODE = "ADDNEW";

            _Entity = Verify(_Entity);

            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }

            Ixlelin.Entity.CLAXWHMEntity objEntity = new Ixlelin.Entity.CLAXWHMEntity();

            ZZHDKeyLib oKeyLib = new ZZHDKeyLib();
            oKeyLib.Trans = Trans;

            objEntity.CLASS_CODE = _Entity.CLASS_CODE;
            objEntity.WH_CODE = _Entity.WH_CODE;

            // Retrieves by the two key fields set above; Verified on objEntity is then read to
            // tell whether the pair already exists.
            Trans.RetrieveEntity(objEntity);

            if (objEntity.Verified)
            {
                _Entity.Exceptions.Add(new LogisticException("CLASS_CODE", "DataExist", _Entity.CLASS_CODE));
                return _Entity;
            }

           // Creation time and user come from this machine's clock and the logon id, not from the
           // entity.
           objEntity.ZADD_DATE = DateTime.Now;
            objEntity.ZADD_USER = ZZLOGON_ID;

            // 增加存取條件判斷

            _DataPermission.TABLE_NAME = "CLAXWHM";
            // Verify left TABLE_NAME at WHCDTBM, so it is reset to CLAXWHM and the rights reloaded
            // before ACCESS_AUTH supplies the new row's six security codes and SECURITY_RIGHT.
            _DataPermission.DataAccessRight();
            objEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
            objEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
            objEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
            objEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
            objEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
            objEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
            objEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");

            // Echoes the audit and security values back to the caller; ZCHG_DATE and ZCHG_USER are
            // not assigned in this method, so they carry whatever the new entity object holds.
            _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
            _Entity.UZADD_USER = objEntity.ZADD_USER;
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
            _Entity.UZCHG_USER = objEntity.ZCHG_USER;
            _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;           
            // Keys and account codes are copied only now, after the existence check and stamping,
            // and SaveChanges below persists the whole object.
            objEntity.CLASS_CODE = _Entity.CLASS_CODE;
            objEntity.WH_CODE = _Entity.WH_CODE;
            objEntity.ACC_CODE01 = _Entity.ACC_CODE01;
            objEntity.ACC_CODE02 = _Entity.ACC_CODE02;
            objEntity.ACC_CODE03 = _Entity.ACC_CODE03;
            objEntity.ACC_CODE04 = _Entity.ACC_CODE04;
            objEntity.ACC_CODE05 = _Entity.ACC_CODE05;
            objEntity.ACC_CODE06 = _Entity.ACC_CODE06;
            objEntity.ACC_CODE07 = _Entity.ACC_CODE07;
            objEntity.ACC_CODE08 = _Entity.ACC_CODE08;
            objEntity.ACC_CODE09 = _Entity.ACC_CODE09;
            objEntity.ACC_CODE10 = _Entity.ACC_CODE10;
            objEntity.ACC_CODE11 = _Entity.ACC_CODE11;
            objEntity.ACC_CODE12 = _Entity.ACC_CODE12;

            // The name lookups after the save only fill the returned entity; they write nothing
            // back to CLAXWHM.
            Trans.SaveChanges(objEntity);
            ZZTrace.Debug(ZFILE_NAME, "_Entity.CLASS_CODE="+_Entity.CLASS_CODE);
            if (!Util.IsNullOrEmpty(_Entity.CLASS_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.CLASSTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("CLASS_CODE", _Entity.CLASS_CODE);

                // 增加存取條件判斷

                _DataPermission.TABLE_NAME = "CLASSTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "CLASSTM"+objEntityContainer.Count);

                if (objEntityContainer.Count > 0)
                {
                    Ixlelin.Entity.CLASSTMEntity objCLASSTMEntity = (Ixlelin.Entity.CLASSTMEntity)objEntityContainer[0];
                    if (objCLASSTMEntity.Verified)
                    {
                        _Entity.CLASS_CODE = objCLASSTMEntity.CLASS_CODE;
                        _Entity.CLASS_NAME01 = objCLASSTMEntity.CLASS_NAME01;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.WH_CODE="+_Entity.WH_CODE);
            if (!Util.IsNullOrEmpty(_Entity.WH_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.WHCDTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("WH_CODE", _Entity.WH_CODE);

                // 增加存取條件判斷

                _DataPermission.TABLE_NAME = "WHCDTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "WHCDTBM"+objEntityContainer.Count);

                if (objEntityContainer.Count > 0)
                {
                    Ixlelin.Entity.WHCDTBMEntity objWHCDTBMEntity = (Ixlelin.Entity.WHCDTBMEntity)objEntityContainer[0];
                    if (objWHCDTBMEntity.Verified)
                    {
                        _Entity.WH_CODE = objWHCDTBMEntity.WH_CODE;
                        _Entity.WH_NAME01 = objWHCDTBMEntity.WH_NAME01;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }

            _Entity.DATA_STATUS_CODE = "Verified";

            return _Entity;
        }

        /// <summary>
        /// Checks the UPDATE right, rejects empty keys, runs Verify, then loads the CLAXWHM row by
        /// both keys under UpdateCondition. A missing or unverified row gives DataNotFd; otherwise
        /// the change stamp and all fields are written and saved, names refreshed, and audit and
        /// security values echoed back.
        /// </summary>
        public UID02103BE Update(UID02103BE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02103B", ZZLOGON_ID, "UPDATE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02103B", "NotUpdateRight", ""));
                return _Entity;
            }

            _Entity.ATVT_CODE = "UPDATE";

            // 判斷PK是否空白
            if (_Entity.CLASS_CODE == "")
            {
                // Both empty keys are reported together before returning, so the caller sees every
                // DataMiss at once; these tests compare with "" and Verify repeats them after
                // trimming.
                _Entity.Exceptions.Add(new LogisticException("CLASS_CODE", "DataMiss", ""));
            }
            if (_Entity.WH_CODE == "")
            {
                _Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataMiss", ""));
            }
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }
            // Verify trims both keys and checks them against CLASSTM and WHCDTBM; any error stops
            // the update before the CLAXWHM row is read.
            _Entity = Verify(_Entity);

            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }

            // Built without Top, and the row is fetched with RetrieveEntity, which yields one
            // entity or null as the check below expects.
            objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.CLAXWHMEntity));

            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("CLASS_CODE", _Entity.CLASS_CODE);
            objCondition.Equals("WH_CODE", _Entity.WH_CODE);

            // 增加存取條件判斷

            _DataPermission.TABLE_NAME = "CLAXWHM";
            // TABLE_NAME is reset from WHCDTBM, where Verify left it, to CLAXWHM so
            // UpdateCondition applies its rules for this table.
            _DataPermission.UpdateCondition(objCondition);

            EntityObject objFoundEntity = Trans.RetrieveEntity(objRetrieveEntity);

            if (objFoundEntity != null)
            {
                Ixlelin.Entity.CLAXWHMEntity objEntity = (Ixlelin.Entity.CLAXWHMEntity)objFoundEntity;

                if (objEntity.Verified)
                {
                    // ZADD_DATE and ZADD_USER are left as stored; only the change stamp is set
                    // here.
                    objEntity.ZCHG_DATE = DateTime.Now;
                    objEntity.ZCHG_USER = ZZLOGON_ID;
                objEntity.CLASS_CODE = _Entity.CLASS_CODE;
                objEntity.WH_CODE = _Entity.WH_CODE;
                objEntity.ACC_CODE01 = _Entity.ACC_CODE01;
                objEntity.ACC_CODE02 = _Entity.ACC_CODE02;
                objEntity.ACC_CODE03 = _Entity.ACC_CODE03;
                objEntity.ACC_CODE04 = _Entity.ACC_CODE04;
                objEntity.ACC_CODE05 = _Entity.ACC_CODE05;
                objEntity.ACC_CODE06 = _Entity.ACC_CODE06;
                objEntity.ACC_CODE07 = _Entity.ACC_CODE07;
                objEntity.ACC_CODE08 = _Entity.ACC_CODE08;
                objEntity.ACC_CODE09 = _Entity.ACC_CODE09;
                objEntity.ACC_CODE10 = _Entity.ACC_CODE10;
                objEntity.ACC_CODE11 = _Entity.ACC_CODE11;
                objEntity.ACC_CODE12 = _Entity.ACC_CODE12;

                    Trans.SaveChanges(objEntity);

                    ZZTrace.Debug(ZFILE_NAME, "_Entity.CLASS_CODE="+_Entity.CLASS_CODE);
                    if (!Util.IsNullOrEmpty(_Entity.CLASS_CODE))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.CLASSTMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("CLASS_CODE", _Entity.CLASS_CODE);

                        // 增加存取條件判斷

                        _DataPermission.TABLE_NAME = "CLASSTM";
                        _DataPermission.AccessCondition(objCondition);
                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                        ZZTrace.Debug(ZFILE_NAME, "CLASSTM"+objEntityContainer.Count);

                        if (objEntityContainer.Count > 0)
                        {
                            Ixlelin.Entity.CLASSTMEntity objCLASSTMEntity = (Ixlelin.Entity.CLASSTMEntity)objEntityContainer[0];
                            if (objCLASSTMEntity.Verified)
                            {
                                _Entity.CLASS_CODE = objCLASSTMEntity.CLASS_CODE;
                                _Entity.CLASS_NAME01 = objCLASSTMEntity.CLASS_NAME01;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }
                    ZZTrace.Debug(ZFILE_NAME, "_Entity.WH_CODE="+_Entity.WH_CODE);
                    if (!Util.IsNullOrEmpty(_Entity.WH_CODE))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.WHCDTBMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("WH_CODE", _Entity.WH_CODE);

                        // 增加存取條件判斷

                        _DataPermission.TABLE_NAME = "WHCDTBM";
                        _DataPermission.AccessCondition(objCondition);
                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                        ZZTrace.Debug(ZFILE_NAME, "WHCDTBM"+objEntityContainer.Count);

                        if (objEntityContainer.Count > 0)
                        {
                            Ixlelin.Entity.WHCDTBMEntity objWHCDTBMEntity = (Ixlelin.Entity.WHCDTBMEntity)objEntityContainer[0];
                            if (objWHCDTBMEntity.Verified)
                            {
                                _Entity.WH_CODE = objWHCDTBMEntity.WH_CODE;
                                _Entity.WH_NAME01 = objWHCDTBMEntity.WH_NAME01;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }

                    // Echoes back the stored creation stamp, the new change stamp and the six
                    // security codes read from the row.
                    _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
                    _Entity.UZADD_USER = objEntity.ZADD_USER;
                    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
                    _Entity.UZCHG_USER = objEntity.ZCHG_USER;
                    _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;
                    _Entity.DATA_STATUS_CODE = "Verified";

                }
                else
                {
                    // Found but not Verified is reported the same as not found, with an empty
                    // detail.
                    _Entity.Exceptions.Add(new LogisticException("CLASS_CODE", "DataNotFd", ""));
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("CLASS_CODE", "DataNotFd", ""));
            }
            return _Entity;
        }

        /// <summary>
        /// Checks the DELETE right, stops at the first empty key, finds the row by both keys under
        /// DeleteCondition and deletes it only if it is Verified. Unlike Update it does not call
        /// Verify, so the keys go into the query as received.
        /// </summary>
        public UID02103BE Delete(UID02103BE _Entity)
        {

            if (!_DocsPermission.AccessRight("UID02103B", ZZLOGON_ID, "DELETE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02103B", "NotDeleteRight", ""));
                return _Entity;
            }

            _Entity.ATVT_CODE = "DELETE";

            // 判斷PK是否空白
            if (_Entity.CLASS_CODE == "")
            {
                // Returns immediately, so when both keys are empty only the CLASS_CODE error is
                // reported.
                _Entity.Exceptions.Add(new LogisticException("CLASS_CODE", "DataMiss", ""));
                return _Entity;
            }
            if (_Entity.WH_CODE == "")
            {
                _Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataMiss", ""));
                return _Entity;
            }

            // TABLE_NAME is not assigned in this method, so the DeleteCondition below runs with
            // the value left by Initialize or by the last method that changed it.
            objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.CLAXWHMEntity));

            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("CLASS_CODE", _Entity.CLASS_CODE);
            objCondition.Equals("WH_CODE", _Entity.WH_CODE);

            // 增加存取條件判斷

            _DataPermission.DeleteCondition(objCondition);

            EntityObject objFoundEntity = Trans.RetrieveEntity(objRetrieveEntity);

            if (objFoundEntity != null)
            {
                if (objFoundEntity.Verified)
                {
                    // When the delete call returns, the entity comes back with no exception added.
                    Trans.DeleteEntity(objFoundEntity);
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("CLASS_CODE", "DataNotFd", ""));
                    return _Entity;
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("CLASS_CODE", "DataNotFd", ""));
            }
            return _Entity;
        }

        /// <summary>
        /// Returns the entity as received, with no change, for any event data.
        /// </summary>
        public UID02103BE UserDefine(XEventArgs objEventArgs, UID02103BE _Entity)
        {
            return _Entity;
        }
    }
}
