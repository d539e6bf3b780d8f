/*
 * Builds and renders a web data-entry window over one record made of a class code, a warehouse
 * code, their two names and twelve account codes. OnInit must run first: it reads the session
 * status, creates the shared StreamContext and panel store, defines every form field, adds the
 * custom-defined and permission-gated fields, configures the grid panel, and initializes the
 * window last. setValue copies control text into the entity, and getValue copies the entity back
 * into the controls and publishes the two key codes to the panel store. Render builds the
 * toolbars, writes the view state back to the session, filters the grid by a class code kept under
 * another panel and by the lookup text, and then renders the window.
 */
using System;
using System.Web.UI;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.UI;
using Dot.StreamObject;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// One instance holds all state for one window: the controls, the entity they bind to, and
    /// session values copied in by OnInit. Before OnInit runs, Trans and oXForm are null and
    /// objWebPanels is a placeholder, so setValue, getValue and Render rely on it having run.
    /// </summary>
    public class UID02103BV
    {
        /// <summary>
        /// Used as the tag on every ZZTrace call in this class.
        /// </summary>
        private const string ZFILE_NAME = "UID02103BV";
        /// <summary>
        /// Passed to the grid panel as its ZZMUKI_EDITION in OnInit.
        /// </summary>
        private const string IXLELIN_EDITION = "MIN";
        //
        private XForm oXForm;
        /// <summary>
        /// Created in OnInit from DbName and handed to the converter, permission check, panel
        /// table, window, lookup, form helpers, toolbar and grid, so all of them share one context.
        /// </summary>
        private StreamContext Trans;
        /// <summary>
        /// OnInit replaces this initial instance with the panels created by dbTab and gives that
        /// object to the window, so keys written by getValue and Render land in the panel set the
        /// window holds.
        /// </summary>
        private WebPanels objWebPanels = new WebPanels();
        private XEventArgs objXEventArgs = new XEventArgs();
        /// <summary>
        /// Gets Trans in OnInit; its AccessRight result decides whether the security and audit
        /// captions are added to the form.
        /// </summary>
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Keyed string store that OnInit loads from the HTTP context. Event and view values and
        /// IsPostBack are read from it, Render writes the view codes back to it, and the whole
        /// store is passed to the window as WindowsStatus.
        /// </summary>
        private XStatus _STATUS_DATA = new XStatus();
        /// <summary>
        /// Together with _WebOption, holds the quick-lookup search. The option text names the
        /// column or columns and the lookup text is the value; Render turns both into a grid where
        /// clause.
        /// </summary>
        private WebLookup _WebLookup = new WebLookup();
        private WebOption _WebOption = new WebOption();
        /// <summary>
        /// Collects the panels, lookup, form, grid panel and toolbar, then renders them as one
        /// page.
        /// </summary>
        private Window oWindow = new Window();
        /// <summary>
        /// Replaced in Render by the toolbar's button set before that set is added to the window.
        /// </summary>
        private WebBTNS objWebBTNS = new WebBTNS();

        // [ WXF Panel ]
        private WebCellsPanel _WebCellsPanel = new WebCellsPanel();
        // [ CAPTION ]
        private WebCaption objCLAXWHM_USECURITY_CODE1 = new WebCaption();
        /// <summary>
        /// Read-only captions for security and audit columns. getValue fills their text, but they
        /// join the form only when AccessRight passes in OnInit.
        /// </summary>
        private WebCaption objCLAXWHM_USECURITY_CODE2 = new WebCaption();
        private WebCaption objCLAXWHM_USECURITY_CODE3 = new WebCaption();
        private WebCaption objCLAXWHM_USECURITY_CODE4 = new WebCaption();
        private WebCaption objCLAXWHM_USECURITY_CODE5 = new WebCaption();
        private WebCaption objCLAXWHM_USECURITY_CODE6 = new WebCaption();
        private WebCaption objCLAXWHM_UZADD_DATE = new WebCaption();
        private WebCaption objCLAXWHM_UZADD_USER = new WebCaption();
        private WebCaption objCLAXWHM_UZCHG_DATE = new WebCaption();
        private WebCaption objCLAXWHM_UZCHG_USER = new WebCaption();
        private WebCaption objCLAXWHM_USECURITY_RIGHT = new WebCaption();
        private WebCaption objCLAXWHM_USTAGE_CODE = new WebCaption();
        /// <summary>
        /// Added to the form with STATUS_CODE "HIDDEN", so it takes part in the form without being
        /// shown.
        /// </summary>
        private WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
        /// <summary>
        /// Its text is set to UID_CODE and it is added outside the permission check, so the window
        /// identifier is always on the form.
        /// </summary>
        private WebCaption objCLAXWHM_XUID_CODE = new WebCaption();
        // CDF 用
        private System.Collections.Generic.List<AComponent> _ZZCDFElect = new System.Collections.Generic.List<AComponent>();
        // 需要轉譯的Class 要使用的
        public System.Collections.Generic.List<Dot.StreamObject.LogisticException> Exceptions = new System.Collections.Generic.List<Dot.StreamObject.LogisticException>();

        //
        private string _ATVT_CODE = "";
        /// <summary>
        /// Key for captions, panel values, permissions and form helpers. OnInit assigns the same
        /// value again before using it.
        /// </summary>
        private string UID_CODE = "UID02103B";
        private string _DbName = "";
        /// <summary>
        /// Exposed through DATA_STATUS_CODE. The toolbar and button code in Render reads the
        /// entity's DATA_STATUS_CODE, not this field.
        /// </summary>
        private string _DATA_STATUS_CODE = "NONE";
        private string _LOGON_LANG = "";
        private string _ZZLiveBlock = "";
        private string _ZZEventOpts = "";
        private string _ZZVIEW_STATUS_CODE = "";
        private string _ZZVIEW_STAGEU_CODE = "";
        private string _ZZEventStatus = "";
        private string _ZZEventStage = "";
        private string _ZZEventArgs = "";
        /// <summary>
        /// Filled from the live block in OnInit and passed to AccessRight as the user being
        /// checked.
        /// </summary>
        private string _ZZLOGON_ID = "";

        // 
        private XConvert _Convert = new XConvert();
        /// <summary>
        /// OnInit replaces this with a fresh instance and loads its captions before any Caption
        /// call is made.
        /// </summary>
        private ZZCaptions _Captions = new ZZCaptions();

        //
        private UID02103BE _UID02103BEntity = new UID02103BE();

        /// <summary>
        /// Each text box below binds in both directions to the entity property with the same
        /// suffix, by way of setValue and getValue.
        /// </summary>
        private WebTextBox objCLAXWHM_CLASS_CODE = new WebTextBox();
		/// <summary>
		/// Attached to the class-code box in OnInit as its browse picker.
		/// </summary>
		private WebBrowser objCLAXWHM_CLASS_CODEBrw = new WebBrowser(); 
		private WebTextBox objVARIABLE_CLASS_NAME01 = new WebTextBox();
		private WebTextBox objCLAXWHM_WH_CODE = new WebTextBox();
		private WebBrowser objCLAXWHM_WH_CODEBrw = new WebBrowser(); 
		private WebTextBox objVARIABLE_WH_NAME01 = new WebTextBox();
		private WebTextBox objCLAXWHM_ACC_CODE01 = new WebTextBox();
		private WebTextBox objCLAXWHM_ACC_CODE02 = new WebTextBox();
		private WebTextBox objCLAXWHM_ACC_CODE03 = new WebTextBox();
		private WebTextBox objCLAXWHM_ACC_CODE04 = new WebTextBox();
		private WebTextBox objCLAXWHM_ACC_CODE05 = new WebTextBox();
		private WebTextBox objCLAXWHM_ACC_CODE06 = new WebTextBox();
		private WebTextBox objCLAXWHM_ACC_CODE07 = new WebTextBox();
		private WebTextBox objCLAXWHM_ACC_CODE08 = new WebTextBox();
		private WebTextBox objCLAXWHM_ACC_CODE09 = new WebTextBox();
		private WebTextBox objCLAXWHM_ACC_CODE10 = new WebTextBox();
		private WebTextBox objCLAXWHM_ACC_CODE11 = new WebTextBox();
		private WebTextBox objCLAXWHM_ACC_CODE12 = new WebTextBox();
	
        // CONSTRUCTOR
        public UID02103BV()
        {
        }
        //
        public void setValue()
        {
            
            // Every entity field is taken from its control's text through _Convert.ToString. The
            // two key codes can then be overridden from the request on a first load, before the
            // name fields are copied.
            _UID02103BEntity.CLASS_CODE = _Convert.ToString(objCLAXWHM_CLASS_CODE.Text);
            // 判斷是不是 PK 有值 , 如果是Boww的關係欄位 因為跨Session 造成 Reload 會沒有這一個值 , 當然這個值理應不該從HiddenField內找出來 !? 可能是Browser 作的時候 Hidden value 沒有設定成功 . 
            if (_STATUS_DATA["IsPostBack"] == String.Empty)
            {
                // Runs only when IsPostBack is empty. A non-empty lnk_CLAXWHM_CLASS_CODE request
                // value then replaces the box's text. For example, a first load with
                // lnk_CLAXWHM_CLASS_CODE=A01 and an empty box gives CLASS_CODE "A01", while an
                // empty request value leaves the box's text in place.
                if (ZZGeneral.XRequest("lnk_CLAXWHM_CLASS_CODE") != String.Empty)
                    _UID02103BEntity.CLASS_CODE = ZZGeneral.XRequest("lnk_CLAXWHM_CLASS_CODE");  
            }
            // The name fields are copied as they are and have no request fallback.
            _UID02103BEntity.CLASS_NAME01 = _Convert.ToString(objVARIABLE_CLASS_NAME01.Text);
            _UID02103BEntity.WH_CODE = _Convert.ToString(objCLAXWHM_WH_CODE.Text);
            // 判斷是不是 PK 有值 , 如果是Boww的關係欄位 因為跨Session 造成 Reload 會沒有這一個值 , 當然這個值理應不該從HiddenField內找出來 !? 可能是Browser 作的時候 Hidden value 沒有設定成功 . 
            if (_STATUS_DATA["IsPostBack"] == String.Empty)
            {
                // Same first-load override as the class code, read from lnk_CLAXWHM_WH_CODE.
                if (ZZGeneral.XRequest("lnk_CLAXWHM_WH_CODE") != String.Empty)
                    _UID02103BEntity.WH_CODE = ZZGeneral.XRequest("lnk_CLAXWHM_WH_CODE");  
            }
            _UID02103BEntity.WH_NAME01 = _Convert.ToString(objVARIABLE_WH_NAME01.Text);
            // The twelve account codes are copied in order with no request fallback, so each one
            // is exactly what its box held.
            _UID02103BEntity.ACC_CODE01 = _Convert.ToString(objCLAXWHM_ACC_CODE01.Text);
            _UID02103BEntity.ACC_CODE02 = _Convert.ToString(objCLAXWHM_ACC_CODE02.Text);
            _UID02103BEntity.ACC_CODE03 = _Convert.ToString(objCLAXWHM_ACC_CODE03.Text);
            _UID02103BEntity.ACC_CODE04 = _Convert.ToString(objCLAXWHM_ACC_CODE04.Text);
            _UID02103BEntity.ACC_CODE05 = _Convert.ToString(objCLAXWHM_ACC_CODE05.Text);
            _UID02103BEntity.ACC_CODE06 = _Convert.ToString(objCLAXWHM_ACC_CODE06.Text);
            _UID02103BEntity.ACC_CODE07 = _Convert.ToString(objCLAXWHM_ACC_CODE07.Text);
            _UID02103BEntity.ACC_CODE08 = _Convert.ToString(objCLAXWHM_ACC_CODE08.Text);
            _UID02103BEntity.ACC_CODE09 = _Convert.ToString(objCLAXWHM_ACC_CODE09.Text);
            _UID02103BEntity.ACC_CODE10 = _Convert.ToString(objCLAXWHM_ACC_CODE10.Text);
            _UID02103BEntity.ACC_CODE11 = _Convert.ToString(objCLAXWHM_ACC_CODE11.Text);
            _UID02103BEntity.ACC_CODE12 = _Convert.ToString(objCLAXWHM_ACC_CODE12.Text);
	
		}

    	/// <summary>
    	/// Reverse of setValue. The two key codes are first published to the panel store under this
    	/// window's UID_CODE, and then every control is refilled from the entity.
    	/// </summary>
    	public void getValue()
        {
            //=== [ DataWare ] ===
            //=== [ PreField ] ===
            objWebPanels[UID_CODE , "XCLASS_CODE"] = _Convert.ToString(_UID02103BEntity.CLASS_CODE);
            // Stored under UID_CODE with the key XWH_CODE. The grid filter in Render reads
            // XCLASS_CODE under "UID02103A", not under this window's code.
            objWebPanels[UID_CODE , "XWH_CODE"] = _Convert.ToString(_UID02103BEntity.WH_CODE);
            //=== [ DataDispose ] ==
            objCLAXWHM_CLASS_CODE.Text = _Convert.ToString(_UID02103BEntity.CLASS_CODE);
            objVARIABLE_CLASS_NAME01.Text = _Convert.ToString(_UID02103BEntity.CLASS_NAME01);
            objCLAXWHM_WH_CODE.Text = _Convert.ToString(_UID02103BEntity.WH_CODE);
            objVARIABLE_WH_NAME01.Text = _Convert.ToString(_UID02103BEntity.WH_NAME01);
            objCLAXWHM_ACC_CODE01.Text = _Convert.ToString(_UID02103BEntity.ACC_CODE01);
            objCLAXWHM_ACC_CODE02.Text = _Convert.ToString(_UID02103BEntity.ACC_CODE02);
            objCLAXWHM_ACC_CODE03.Text = _Convert.ToString(_UID02103BEntity.ACC_CODE03);
            objCLAXWHM_ACC_CODE04.Text = _Convert.ToString(_UID02103BEntity.ACC_CODE04);
            objCLAXWHM_ACC_CODE05.Text = _Convert.ToString(_UID02103BEntity.ACC_CODE05);
            objCLAXWHM_ACC_CODE06.Text = _Convert.ToString(_UID02103BEntity.ACC_CODE06);
            objCLAXWHM_ACC_CODE07.Text = _Convert.ToString(_UID02103BEntity.ACC_CODE07);
            objCLAXWHM_ACC_CODE08.Text = _Convert.ToString(_UID02103BEntity.ACC_CODE08);
            objCLAXWHM_ACC_CODE09.Text = _Convert.ToString(_UID02103BEntity.ACC_CODE09);
            objCLAXWHM_ACC_CODE10.Text = _Convert.ToString(_UID02103BEntity.ACC_CODE10);
            objCLAXWHM_ACC_CODE11.Text = _Convert.ToString(_UID02103BEntity.ACC_CODE11);
            objCLAXWHM_ACC_CODE12.Text = _Convert.ToString(_UID02103BEntity.ACC_CODE12);
            // The security and audit captions take the entity strings directly, without _Convert.
            // Only USECURITY_RIGHT goes through ToString.
            objCLAXWHM_USECURITY_CODE1.Text = _UID02103BEntity.USECURITY_CODE1;
            objCLAXWHM_USECURITY_CODE2.Text = _UID02103BEntity.USECURITY_CODE2;
            objCLAXWHM_USECURITY_CODE3.Text = _UID02103BEntity.USECURITY_CODE3;
            objCLAXWHM_USECURITY_CODE4.Text = _UID02103BEntity.USECURITY_CODE4;
            objCLAXWHM_USECURITY_CODE5.Text = _UID02103BEntity.USECURITY_CODE5;
            objCLAXWHM_USECURITY_CODE6.Text = _UID02103BEntity.USECURITY_CODE6;
            objCLAXWHM_USECURITY_RIGHT.Text = _UID02103BEntity.USECURITY_RIGHT.ToString();
            objCLAXWHM_UZADD_DATE.Text = _UID02103BEntity.UZADD_DATE;
            objCLAXWHM_UZADD_USER.Text = _UID02103BEntity.UZADD_USER;
            objCLAXWHM_UZCHG_DATE.Text = _UID02103BEntity.UZCHG_DATE;
            objCLAXWHM_UZCHG_USER.Text = _UID02103BEntity.UZCHG_USER;
        }

		/// <summary>
		/// The order matters. Session status is read first, then the shared StreamContext is built,
		/// then captions, panels and lookup are set up, form fields are added, custom and
		/// permission-gated fields follow, and the window's own OnInit comes last, after every
		/// component has been handed to it.
		/// </summary>
		public void OnInit(System.Web.HttpContext objHttpContext)
        {
            UID_CODE = "UID02103B";
            // DbName has to be set before Trans is created at the StreamContext line and before
            // the live manager and captions receive it.
            DbName = ZZGeneral.DbName();
            // The store must be initialized from the context before any key is read. The two codes
            // written here identify this window and its query in the session, and ZZUSQL_CODE
            // matches the grid panel's USQL_CODE.
            _STATUS_DATA.OnInit(objHttpContext);
            _STATUS_DATA["ZZXUID_CODE"]=UID_CODE;
            _STATUS_DATA["ZZUSQL_CODE"]="QID02103B";
            // Copies session values into the properties that Render and the lookup use later.
            ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
            ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
            LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
            ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
            ZZEventStage = _STATUS_DATA["ZZEventStage"];
            ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
            ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
            ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];
            Trans = new Dot.StreamObject.StreamContext(DbName);
            Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "...123456...---"+ZZLiveBlock);
            // The shared live manager gets DbName before it is indexed by ZZLiveBlock. LOGON_ID
            // always comes from the live block, and LOGON_LANG comes from it only when the session
            // status gave an empty language.
            XLiveManagement _objLive = XLiveManagement.getInstance();
            _objLive.DbName = DbName;
            ZZLOGON_ID = _objLive[ZZLiveBlock].getValue("LOGON_ID");
            if (LOGON_LANG == "")
                LOGON_LANG = _objLive[ZZLiveBlock].getValue("LOGON_LANG");
            //
			_Convert.ZZLiveBlock = ZZLiveBlock;
            // The converter needs the live block and Trans before setValue or getValue call it.
            _Convert.Trans = Trans;
            _Captions = new ZZCaptions();
            _Captions.DbName = DbName;
            // 設定 Security 之控管
            _DocsPermission.Trans = Trans;
            //
            dbTab _dbTab = new dbTab();
            // Panels are created for this UID_CODE. They replace the placeholder objWebPanels and
            // are registered with the window.
            _dbTab.UID_CODE = UID_CODE;
            _dbTab.Trans = Trans;
            _dbTab.Create();
            objWebPanels = _dbTab.Panels;
            oWindow.AddPanels(objWebPanels);
            oWindow.Trans = Trans;
            oWindow.ZZLiveBlock = ZZLiveBlock;
            oWindow.LOGON_LANG = LOGON_LANG;
            // 取得相關系統的設計圖
            ZZSetting _ZZSetting = new ZZSetting();
            // Settings are read through the shared Trans.
            _ZZSetting.Trans = Trans;
            //===========================================
            // WebForm
            // 設定 Quick Field 預設值 和 關閉狀態 .
            _Captions.LoadCaption();
            // Window 下方之 Look Up Caption
            _WebOption.Name = "Txt_Quick_Field";
            // The option list starts in VIEW status. When the ZZLOOKUP_ANY_COLUMN setting is true
            // (it is read with "YES" as the second argument), the any-column entry is added first
            // and both status codes are set to "HIDDEN".
            _WebOption.STATUS_CODE = "VIEW";
            _WebOption.VIEW_STATUS_CODE = "VIEW";
            // 可以任意欄位
            bool bLookupAnyColumn = _ZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN","YES");
            if (bLookupAnyColumn)
            {
                _WebOption.Add("ZZLOOKUP_ANY_COLUMN" , _Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
                _WebOption.STATUS_CODE = "HIDDEN";
                _WebOption.VIEW_STAGEU_CODE = "HIDDEN";
            }


            // Fourteen column entries in TABLE.COLUMN form. Render rebuilds the same list as
            // _ZZOption, so adding or removing a column here also needs the matching change there.
            _WebOption.Add("CLAXWHM.CLASS_CODE" , _Captions.Caption(UID_CODE, "lbl_CLASS_CODE"));
            _WebOption.Add("CLAXWHM.WH_CODE" , _Captions.Caption(UID_CODE, "lbl_WH_CODE"));
            _WebOption.Add("CLAXWHM.ACC_CODE01" , _Captions.Caption(UID_CODE, "lbl_ACC_CODE01"));
            _WebOption.Add("CLAXWHM.ACC_CODE02" , _Captions.Caption(UID_CODE, "lbl_ACC_CODE02"));
            _WebOption.Add("CLAXWHM.ACC_CODE03" , _Captions.Caption(UID_CODE, "lbl_ACC_CODE03"));
            _WebOption.Add("CLAXWHM.ACC_CODE04" , _Captions.Caption(UID_CODE, "lbl_ACC_CODE04"));
            _WebOption.Add("CLAXWHM.ACC_CODE05" , _Captions.Caption(UID_CODE, "lbl_ACC_CODE05"));
            _WebOption.Add("CLAXWHM.ACC_CODE06" , _Captions.Caption(UID_CODE, "lbl_ACC_CODE06"));
            _WebOption.Add("CLAXWHM.ACC_CODE07" , _Captions.Caption(UID_CODE, "lbl_ACC_CODE07"));
            _WebOption.Add("CLAXWHM.ACC_CODE08" , _Captions.Caption(UID_CODE, "lbl_ACC_CODE08"));
            _WebOption.Add("CLAXWHM.ACC_CODE09" , _Captions.Caption(UID_CODE, "lbl_ACC_CODE09"));
            _WebOption.Add("CLAXWHM.ACC_CODE10" , _Captions.Caption(UID_CODE, "lbl_ACC_CODE10"));
            _WebOption.Add("CLAXWHM.ACC_CODE11" , _Captions.Caption(UID_CODE, "lbl_ACC_CODE11"));
            _WebOption.Add("CLAXWHM.ACC_CODE12" , _Captions.Caption(UID_CODE, "lbl_ACC_CODE12"));
            // The lookup gets its query code, context, database and the option list before the
            // window takes it.
            _WebLookup.UGET_CODE = "QDD02103B";
		    _WebLookup.Trans = Trans;
            _WebLookup.DbName = DbName;
            _WebLookup.XWebOption = _WebOption;
            oWindow.AddLookUp(_WebLookup);
            //==========================
            // 產生 XOption
            //==========================
            XOption objXOption = new XOption();
            objXOption.UID_CODE = UID_CODE;
            objXOption.Trans = Trans;
            //
            XDepend objXDepend = new XDepend();
            // XDepend is configured here and processed only after all fields are on the form.
            objXDepend.UID_CODE = UID_CODE;
            objXDepend.Trans = Trans;
            //===========================================
            // WebForm
            ZZCDF objZZCDF = new ZZCDF();
            // ZZCDF is configured here and processed after the fixed fields, so custom fields are
            // added last.
            objZZCDF.UID_CODE = UID_CODE;
            objZZCDF.Trans = Trans;
            // XForm
            oXForm = new XForm();
            oXForm.UID_CODE = UID_CODE;
            oXForm.DbName = DbName;
            // Class code: length 8, compulsory, empty STATUS_CODE, Index 102000. The fixed fields
            // step by 1000, from 102000 up to 117000 for ACC_CODE12.
            objCLAXWHM_CLASS_CODE.Name = "Txt_CLAXWHM_CLASS_CODE";
			objCLAXWHM_CLASS_CODE.OnBlurEvents="";
			objCLAXWHM_CLASS_CODE.Length = 8;
			objCLAXWHM_CLASS_CODE.Height = 0;
			objCLAXWHM_CLASS_CODE.Decimal_Point = 0;
			objCLAXWHM_CLASS_CODE.STATUS_CODE="";
			objCLAXWHM_CLASS_CODE.Compulsory = true;
			objCLAXWHM_CLASS_CODE.Caption=_Captions.Caption(UID_CODE, "lbl_CLASS_CODE");
			objCLAXWHM_CLASS_CODE.COLSPAN = 1;
			objCLAXWHM_CLASS_CODE.ROWSPAN = 1;
			objCLAXWHM_CLASS_CODE.Index = 102000;
			objCLAXWHM_CLASS_CODE.NEW_LINE = true;
			objCLAXWHM_CLASS_CODE.NEW_CELL = true;
			objCLAXWHM_CLASS_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objCLAXWHM_CLASS_CODE);
						// The browser is attached after AddObject and points at CLASSTM.CLASS_CODE
						// as its active field.
						objCLAXWHM_CLASS_CODE.Browser = objCLAXWHM_CLASS_CODEBrw;
						objCLAXWHM_CLASS_CODEBrw.UGET_CODE = "CLASS_CODE";
						objCLAXWHM_CLASS_CODEBrw.Data_Viewer = "";
						objCLAXWHM_CLASS_CODEBrw.ACTIVE_FIELD ="CLASSTM.CLASS_CODE";
						objCLAXWHM_CLASS_CODE.OnBlurEvents = @"RefreshData('CLASS_CODE','XREF','Txt_CLAXWHM_CLASS_CODE');";
            // OnBlurEvents is assigned three times. Only this last value takes effect, so leaving
            // the box calls RefreshData('BXD20035A','VIEW',...).
            objCLAXWHM_CLASS_CODE.OnBlurEvents = @"RefreshData('BXD20035A','VIEW','Txt_CLAXWHM_CLASS_CODE');";            
            objCLAXWHM_CLASS_CODE.UGET_CODE = "CLASS_CODE";
            
            // Display name for the class: length 40, optional, no browser.
            objVARIABLE_CLASS_NAME01.Name = "Txt_VARIABLE_CLASS_NAME01";
			objVARIABLE_CLASS_NAME01.OnBlurEvents="";
			objVARIABLE_CLASS_NAME01.Length = 40;
			objVARIABLE_CLASS_NAME01.Height = 0;
			objVARIABLE_CLASS_NAME01.Decimal_Point = 0;
			objVARIABLE_CLASS_NAME01.STATUS_CODE="";
			objVARIABLE_CLASS_NAME01.Compulsory = false;
			objVARIABLE_CLASS_NAME01.Caption=_Captions.Caption(UID_CODE, "lbl_CLASS_NAME01");
			objVARIABLE_CLASS_NAME01.COLSPAN = 1;
			objVARIABLE_CLASS_NAME01.ROWSPAN = 1;
			objVARIABLE_CLASS_NAME01.Index = 103000;
			objVARIABLE_CLASS_NAME01.NEW_LINE = true;
			objVARIABLE_CLASS_NAME01.NEW_CELL = true;
			objVARIABLE_CLASS_NAME01.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_CLASS_NAME01);
            // Warehouse code: length 8 and compulsory like the class code, but with STATUS_CODE
            // "ADDNEW" where the class code has an empty value.
            objCLAXWHM_WH_CODE.Name = "Txt_CLAXWHM_WH_CODE";
			objCLAXWHM_WH_CODE.OnBlurEvents="";
			objCLAXWHM_WH_CODE.Length = 8;
			objCLAXWHM_WH_CODE.Height = 0;
			objCLAXWHM_WH_CODE.Decimal_Point = 0;
			objCLAXWHM_WH_CODE.STATUS_CODE="ADDNEW";
			objCLAXWHM_WH_CODE.Compulsory = true;
			objCLAXWHM_WH_CODE.Caption=_Captions.Caption(UID_CODE, "lbl_WH_CODE");
			objCLAXWHM_WH_CODE.COLSPAN = 1;
			objCLAXWHM_WH_CODE.ROWSPAN = 1;
			objCLAXWHM_WH_CODE.Index = 104000;
			objCLAXWHM_WH_CODE.NEW_LINE = true;
			objCLAXWHM_WH_CODE.NEW_CELL = true;
			objCLAXWHM_WH_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objCLAXWHM_WH_CODE);
						objCLAXWHM_WH_CODE.Browser = objCLAXWHM_WH_CODEBrw;
						objCLAXWHM_WH_CODEBrw.UGET_CODE = "WH_CODE";
						objCLAXWHM_WH_CODEBrw.Data_Viewer = "";
						objCLAXWHM_WH_CODEBrw.ACTIVE_FIELD ="WHCDTBM.WH_CODE";
						objCLAXWHM_WH_CODE.OnBlurEvents = @"RefreshData('WH_CODE','XREF','Txt_CLAXWHM_WH_CODE');";
            // As with the class code, this final blur handler replaces the two set before it.
            objCLAXWHM_WH_CODE.OnBlurEvents = @"RefreshData('BXD20036A','VIEW','Txt_CLAXWHM_WH_CODE');";            
            objCLAXWHM_WH_CODE.UGET_CODE = "WH_CODE";
            
            objVARIABLE_WH_NAME01.Name = "Txt_VARIABLE_WH_NAME01";
			objVARIABLE_WH_NAME01.OnBlurEvents="";
			objVARIABLE_WH_NAME01.Length = 40;
			objVARIABLE_WH_NAME01.Height = 0;
			objVARIABLE_WH_NAME01.Decimal_Point = 0;
			objVARIABLE_WH_NAME01.STATUS_CODE="";
			objVARIABLE_WH_NAME01.Compulsory = false;
			objVARIABLE_WH_NAME01.Caption=_Captions.Caption(UID_CODE, "lbl_WH_NAME01");
			objVARIABLE_WH_NAME01.COLSPAN = 1;
			objVARIABLE_WH_NAME01.ROWSPAN = 1;
			objVARIABLE_WH_NAME01.Index = 105000;
			objVARIABLE_WH_NAME01.NEW_LINE = true;
			objVARIABLE_WH_NAME01.NEW_CELL = true;
			objVARIABLE_WH_NAME01.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_WH_NAME01);
            // Each account code has length 15, is optional, and has STATUS_CODE "ADDNEW,UPDATE".
            // Indexes run from 106000 (ACC_CODE01) to 117000 (ACC_CODE12).
            objCLAXWHM_ACC_CODE01.Name = "Txt_CLAXWHM_ACC_CODE01";
			objCLAXWHM_ACC_CODE01.OnBlurEvents="";
			objCLAXWHM_ACC_CODE01.Length = 15;
			objCLAXWHM_ACC_CODE01.Height = 0;
			objCLAXWHM_ACC_CODE01.Decimal_Point = 0;
			objCLAXWHM_ACC_CODE01.STATUS_CODE="ADDNEW,UPDATE";
			objCLAXWHM_ACC_CODE01.Compulsory = false;
			objCLAXWHM_ACC_CODE01.Caption=_Captions.Caption(UID_CODE, "lbl_ACC_CODE01");
			objCLAXWHM_ACC_CODE01.COLSPAN = 1;
			objCLAXWHM_ACC_CODE01.ROWSPAN = 1;
			objCLAXWHM_ACC_CODE01.Index = 106000;
			objCLAXWHM_ACC_CODE01.NEW_LINE = true;
			objCLAXWHM_ACC_CODE01.NEW_CELL = true;
			objCLAXWHM_ACC_CODE01.LINE_REVEAL = false;
			oXForm.AddObject(objCLAXWHM_ACC_CODE01);
            objCLAXWHM_ACC_CODE02.Name = "Txt_CLAXWHM_ACC_CODE02";
			objCLAXWHM_ACC_CODE02.OnBlurEvents="";
			objCLAXWHM_ACC_CODE02.Length = 15;
			objCLAXWHM_ACC_CODE02.Height = 0;
			objCLAXWHM_ACC_CODE02.Decimal_Point = 0;
			objCLAXWHM_ACC_CODE02.STATUS_CODE="ADDNEW,UPDATE";
			objCLAXWHM_ACC_CODE02.Compulsory = false;
			objCLAXWHM_ACC_CODE02.Caption=_Captions.Caption(UID_CODE, "lbl_ACC_CODE02");
			objCLAXWHM_ACC_CODE02.COLSPAN = 1;
			objCLAXWHM_ACC_CODE02.ROWSPAN = 1;
			objCLAXWHM_ACC_CODE02.Index = 107000;
			objCLAXWHM_ACC_CODE02.NEW_LINE = true;
			objCLAXWHM_ACC_CODE02.NEW_CELL = true;
			objCLAXWHM_ACC_CODE02.LINE_REVEAL = false;
			oXForm.AddObject(objCLAXWHM_ACC_CODE02);
            objCLAXWHM_ACC_CODE03.Name = "Txt_CLAXWHM_ACC_CODE03";
			objCLAXWHM_ACC_CODE03.OnBlurEvents="";
			objCLAXWHM_ACC_CODE03.Length = 15;
			objCLAXWHM_ACC_CODE03.Height = 0;
			objCLAXWHM_ACC_CODE03.Decimal_Point = 0;
			objCLAXWHM_ACC_CODE03.STATUS_CODE="ADDNEW,UPDATE";
			objCLAXWHM_ACC_CODE03.Compulsory = false;
			objCLAXWHM_ACC_CODE03.Caption=_Captions.Caption(UID_CODE, "lbl_ACC_CODE03");
			objCLAXWHM_ACC_CODE03.COLSPAN = 1;
			objCLAXWHM_ACC_CODE03.ROWSPAN = 1;
			objCLAXWHM_ACC_CODE03.Index = 108000;
			objCLAXWHM_ACC_CODE03.NEW_LINE = true;
			objCLAXWHM_ACC_CODE03.NEW_CELL = true;
			objCLAXWHM_ACC_CODE03.LINE_REVEAL = false;
			oXForm.AddObject(objCLAXWHM_ACC_CODE03);
            objCLAXWHM_ACC_CODE04.Name = "Txt_CLAXWHM_ACC_CODE04";
			objCLAXWHM_ACC_CODE04.OnBlurEvents="";
			objCLAXWHM_ACC_CODE04.Length = 15;
			objCLAXWHM_ACC_CODE04.Height = 0;
			objCLAXWHM_ACC_CODE04.Decimal_Point = 0;
			objCLAXWHM_ACC_CODE04.STATUS_CODE="ADDNEW,UPDATE";
			objCLAXWHM_ACC_CODE04.Compulsory = false;
			objCLAXWHM_ACC_CODE04.Caption=_Captions.Caption(UID_CODE, "lbl_ACC_CODE04");
			objCLAXWHM_ACC_CODE04.COLSPAN = 1;
			objCLAXWHM_ACC_CODE04.ROWSPAN = 1;
			objCLAXWHM_ACC_CODE04.Index = 109000;
			objCLAXWHM_ACC_CODE04.NEW_LINE = true;
			objCLAXWHM_ACC_CODE04.NEW_CELL = true;
			objCLAXWHM_ACC_CODE04.LINE_REVEAL = false;
			oXForm.AddObject(objCLAXWHM_ACC_CODE04);
            objCLAXWHM_ACC_CODE05.Name = "Txt_CLAXWHM_ACC_CODE05";
			objCLAXWHM_ACC_CODE05.OnBlurEvents="";
			objCLAXWHM_ACC_CODE05.Length = 15;
			objCLAXWHM_ACC_CODE05.Height = 0;
			objCLAXWHM_ACC_CODE05.Decimal_Point = 0;
			objCLAXWHM_ACC_CODE05.STATUS_CODE="ADDNEW,UPDATE";
			objCLAXWHM_ACC_CODE05.Compulsory = false;
			objCLAXWHM_ACC_CODE05.Caption=_Captions.Caption(UID_CODE, "lbl_ACC_CODE05");
			objCLAXWHM_ACC_CODE05.COLSPAN = 1;
			objCLAXWHM_ACC_CODE05.ROWSPAN = 1;
			objCLAXWHM_ACC_CODE05.Index = 110000;
			objCLAXWHM_ACC_CODE05.NEW_LINE = true;
			objCLAXWHM_ACC_CODE05.NEW_CELL = true;
			objCLAXWHM_ACC_CODE05.LINE_REVEAL = false;
			oXForm.AddObject(objCLAXWHM_ACC_CODE05);
            objCLAXWHM_ACC_CODE06.Name = "Txt_CLAXWHM_ACC_CODE06";
			objCLAXWHM_ACC_CODE06.OnBlurEvents="";
			objCLAXWHM_ACC_CODE06.Length = 15;
			objCLAXWHM_ACC_CODE06.Height = 0;
			objCLAXWHM_ACC_CODE06.Decimal_Point = 0;
			objCLAXWHM_ACC_CODE06.STATUS_CODE="ADDNEW,UPDATE";
			objCLAXWHM_ACC_CODE06.Compulsory = false;
			objCLAXWHM_ACC_CODE06.Caption=_Captions.Caption(UID_CODE, "lbl_ACC_CODE06");
			objCLAXWHM_ACC_CODE06.COLSPAN = 1;
			objCLAXWHM_ACC_CODE06.ROWSPAN = 1;
			objCLAXWHM_ACC_CODE06.Index = 111000;
			objCLAXWHM_ACC_CODE06.NEW_LINE = true;
			objCLAXWHM_ACC_CODE06.NEW_CELL = true;
			objCLAXWHM_ACC_CODE06.LINE_REVEAL = false;
			oXForm.AddObject(objCLAXWHM_ACC_CODE06);
            objCLAXWHM_ACC_CODE07.Name = "Txt_CLAXWHM_ACC_CODE07";
			objCLAXWHM_ACC_CODE07.OnBlurEvents="";
			objCLAXWHM_ACC_CODE07.Length = 15;
			objCLAXWHM_ACC_CODE07.Height = 0;
			objCLAXWHM_ACC_CODE07.Decimal_Point = 0;
			objCLAXWHM_ACC_CODE07.STATUS_CODE="ADDNEW,UPDATE";
			objCLAXWHM_ACC_CODE07.Compulsory = false;
			objCLAXWHM_ACC_CODE07.Caption=_Captions.Caption(UID_CODE, "lbl_ACC_CODE07");
			objCLAXWHM_ACC_CODE07.COLSPAN = 1;
			objCLAXWHM_ACC_CODE07.ROWSPAN = 1;
			objCLAXWHM_ACC_CODE07.Index = 112000;
			objCLAXWHM_ACC_CODE07.NEW_LINE = true;
			objCLAXWHM_ACC_CODE07.NEW_CELL = true;
			objCLAXWHM_ACC_CODE07.LINE_REVEAL = false;
			oXForm.AddObject(objCLAXWHM_ACC_CODE07);
            objCLAXWHM_ACC_CODE08.Name = "Txt_CLAXWHM_ACC_CODE08";
			objCLAXWHM_ACC_CODE08.OnBlurEvents="";
			objCLAXWHM_ACC_CODE08.Length = 15;
			objCLAXWHM_ACC_CODE08.Height = 0;
			objCLAXWHM_ACC_CODE08.Decimal_Point = 0;
			objCLAXWHM_ACC_CODE08.STATUS_CODE="ADDNEW,UPDATE";
			objCLAXWHM_ACC_CODE08.Compulsory = false;
			objCLAXWHM_ACC_CODE08.Caption=_Captions.Caption(UID_CODE, "lbl_ACC_CODE08");
			objCLAXWHM_ACC_CODE08.COLSPAN = 1;
			objCLAXWHM_ACC_CODE08.ROWSPAN = 1;
			objCLAXWHM_ACC_CODE08.Index = 113000;
			objCLAXWHM_ACC_CODE08.NEW_LINE = true;
			objCLAXWHM_ACC_CODE08.NEW_CELL = true;
			objCLAXWHM_ACC_CODE08.LINE_REVEAL = false;
			oXForm.AddObject(objCLAXWHM_ACC_CODE08);
            objCLAXWHM_ACC_CODE09.Name = "Txt_CLAXWHM_ACC_CODE09";
			objCLAXWHM_ACC_CODE09.OnBlurEvents="";
			objCLAXWHM_ACC_CODE09.Length = 15;
			objCLAXWHM_ACC_CODE09.Height = 0;
			objCLAXWHM_ACC_CODE09.Decimal_Point = 0;
			objCLAXWHM_ACC_CODE09.STATUS_CODE="ADDNEW,UPDATE";
			objCLAXWHM_ACC_CODE09.Compulsory = false;
			objCLAXWHM_ACC_CODE09.Caption=_Captions.Caption(UID_CODE, "lbl_ACC_CODE09");
			objCLAXWHM_ACC_CODE09.COLSPAN = 1;
			objCLAXWHM_ACC_CODE09.ROWSPAN = 1;
			objCLAXWHM_ACC_CODE09.Index = 114000;
			objCLAXWHM_ACC_CODE09.NEW_LINE = true;
			objCLAXWHM_ACC_CODE09.NEW_CELL = true;
			objCLAXWHM_ACC_CODE09.LINE_REVEAL = false;
			oXForm.AddObject(objCLAXWHM_ACC_CODE09);
            objCLAXWHM_ACC_CODE10.Name = "Txt_CLAXWHM_ACC_CODE10";
			objCLAXWHM_ACC_CODE10.OnBlurEvents="";
			objCLAXWHM_ACC_CODE10.Length = 15;
			objCLAXWHM_ACC_CODE10.Height = 0;
			objCLAXWHM_ACC_CODE10.Decimal_Point = 0;
			objCLAXWHM_ACC_CODE10.STATUS_CODE="ADDNEW,UPDATE";
			objCLAXWHM_ACC_CODE10.Compulsory = false;
			objCLAXWHM_ACC_CODE10.Caption=_Captions.Caption(UID_CODE, "lbl_ACC_CODE10");
			objCLAXWHM_ACC_CODE10.COLSPAN = 1;
			objCLAXWHM_ACC_CODE10.ROWSPAN = 1;
			objCLAXWHM_ACC_CODE10.Index = 115000;
			objCLAXWHM_ACC_CODE10.NEW_LINE = true;
			objCLAXWHM_ACC_CODE10.NEW_CELL = true;
			objCLAXWHM_ACC_CODE10.LINE_REVEAL = false;
			oXForm.AddObject(objCLAXWHM_ACC_CODE10);
            objCLAXWHM_ACC_CODE11.Name = "Txt_CLAXWHM_ACC_CODE11";
			objCLAXWHM_ACC_CODE11.OnBlurEvents="";
			objCLAXWHM_ACC_CODE11.Length = 15;
			objCLAXWHM_ACC_CODE11.Height = 0;
			objCLAXWHM_ACC_CODE11.Decimal_Point = 0;
			objCLAXWHM_ACC_CODE11.STATUS_CODE="ADDNEW,UPDATE";
			objCLAXWHM_ACC_CODE11.Compulsory = false;
			objCLAXWHM_ACC_CODE11.Caption=_Captions.Caption(UID_CODE, "lbl_ACC_CODE11");
			objCLAXWHM_ACC_CODE11.COLSPAN = 1;
			objCLAXWHM_ACC_CODE11.ROWSPAN = 1;
			objCLAXWHM_ACC_CODE11.Index = 116000;
			objCLAXWHM_ACC_CODE11.NEW_LINE = true;
			objCLAXWHM_ACC_CODE11.NEW_CELL = true;
			objCLAXWHM_ACC_CODE11.LINE_REVEAL = false;
			oXForm.AddObject(objCLAXWHM_ACC_CODE11);
            objCLAXWHM_ACC_CODE12.Name = "Txt_CLAXWHM_ACC_CODE12";
			objCLAXWHM_ACC_CODE12.OnBlurEvents="";
			objCLAXWHM_ACC_CODE12.Length = 15;
			objCLAXWHM_ACC_CODE12.Height = 0;
			objCLAXWHM_ACC_CODE12.Decimal_Point = 0;
			objCLAXWHM_ACC_CODE12.STATUS_CODE="ADDNEW,UPDATE";
			objCLAXWHM_ACC_CODE12.Compulsory = false;
			objCLAXWHM_ACC_CODE12.Caption=_Captions.Caption(UID_CODE, "lbl_ACC_CODE12");
			objCLAXWHM_ACC_CODE12.COLSPAN = 1;
			objCLAXWHM_ACC_CODE12.ROWSPAN = 1;
			objCLAXWHM_ACC_CODE12.Index = 117000;
			objCLAXWHM_ACC_CODE12.NEW_LINE = true;
			objCLAXWHM_ACC_CODE12.NEW_CELL = true;
			objCLAXWHM_ACC_CODE12.LINE_REVEAL = false;
			oXForm.AddObject(objCLAXWHM_ACC_CODE12);
            // CDF的處理
            // Zzcdf
            objZZCDF.Process();
            // One control per custom-field row. CDF_TP_CODE "D" gives a date box, "L" a check box,
            // "N" a float box, and any other value, including an empty one, gives a text box.
            AComponent objAC;
            foreach (VContexts row in objZZCDF.ZZCDFS)  
            {
                // 判斷是誰組建
                if (row.getValue("CDF_TP_CODE") == "D")
                    objAC = new WebDateBox();
                else if (row.getValue("CDF_TP_CODE") == "L")
                    objAC = new WebCheckBox();
                else if (row.getValue("CDF_TP_CODE") == "N")
                {
                    objAC = new WebFloatBox();
                }
                else
                    objAC = new WebTextBox();
                // The name is "Txt_CDF_" plus CDF_CODE, so CDF_CODE "X1" gives "Txt_CDF_X1".
                // Height is 1, while the fixed fields use 0.
                objAC.Name = "Txt_CDF_" + row.getValue("CDF_CODE") ;
                objAC.Length = row.getInteger("CDF_LENGTH");
                objAC.Height = 1;
                // Length and decimal places come from the row. Index comes from ORDINAL, which is
                // on the same scale as the fixed fields' 102000–117000 values.
                objAC.Decimal_Point = row.getInteger("DECIMAL_POINT");
                objAC.STATUS_CODE = row.getValue("STATUS_CODE") ;
                // Required exactly when the column is not nullable.
                objAC.Compulsory = !row.getBoolean("COLUMN_NULLABLE");
                // The caption comes from the caption table when LABEL_ID is non-empty, and
                // otherwise from CDF_NAME01 as it stands.
                if (row.getValue("LABEL_ID") != String.Empty)
                    objAC.Caption = _Captions.Caption(UID_CODE, row.getValue("LABEL_ID"));
                else
                    objAC.Caption = row.getValue("CDF_NAME01") ;
                objAC.COLSPAN = 1;
                objAC.ROWSPAN = 1;
                objAC.Index = row.getInteger("ORDINAL");
                objAC.NEW_LINE = true;
                objAC.NEW_CELL = true;
                objAC.LINE_REVEAL = false;
                // 增加到CDF的元素中
                _ZZCDFElect.Add(objAC);
                // Each control is both remembered in _ZZCDFElect and placed on the form.
                oXForm.AddObject(objAC);
            }
            //
/*将SECURITY/AUTHORITY写进这个类里*/
if (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE"))
            {
                //===============================================		
		objCLAXWHM_USECURITY_CODE1.NEW_LINE = true;
		// These captions go through AuthObject, not AddObject. The odd-numbered codes start a new
		// line and the even-numbered ones follow on the same line. If AccessRight is false, none
		// of this block runs, so getValue still fills these captions but they never reach the
		// form.
		objCLAXWHM_USECURITY_CODE1.Name = "Txt_CLAXWHM_USECURITY_CODE1";
		objCLAXWHM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE , "lbl_USECURITY_CODE1");
		oXForm.AuthObject(objCLAXWHM_USECURITY_CODE1);
				objCLAXWHM_USECURITY_CODE2.Name = "Txt_CLAXWHM_USECURITY_CODE2";
		objCLAXWHM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE , "lbl_USECURITY_CODE2");
		oXForm.AuthObject(objCLAXWHM_USECURITY_CODE2);
				objCLAXWHM_USECURITY_CODE3.NEW_LINE = true;
		objCLAXWHM_USECURITY_CODE3.Name = "Txt_CLAXWHM_USECURITY_CODE3";
		objCLAXWHM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE , "lbl_USECURITY_CODE3");
		oXForm.AuthObject(objCLAXWHM_USECURITY_CODE3);
				objCLAXWHM_USECURITY_CODE4.Name = "Txt_CLAXWHM_USECURITY_CODE4";
		objCLAXWHM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE , "lbl_USECURITY_CODE4");
		oXForm.AuthObject(objCLAXWHM_USECURITY_CODE4);
				objCLAXWHM_USECURITY_CODE5.NEW_LINE = true;
		objCLAXWHM_USECURITY_CODE5.Name = "Txt_CLAXWHM_USECURITY_CODE5";
		objCLAXWHM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE , "lbl_USECURITY_CODE5");
		oXForm.AuthObject(objCLAXWHM_USECURITY_CODE5);
				objCLAXWHM_USECURITY_CODE6.Name = "Txt_CLAXWHM_USECURITY_CODE6";
		objCLAXWHM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE , "lbl_USECURITY_CODE6");
		oXForm.AuthObject(objCLAXWHM_USECURITY_CODE6);
				objCLAXWHM_USECURITY_RIGHT.NEW_LINE = true;
		objCLAXWHM_USECURITY_RIGHT.Name = "Txt_CLAXWHM_USECURITY_RIGHT";
		objCLAXWHM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE , "lbl_USECURITY_RIGHT");
		oXForm.AuthObject(objCLAXWHM_USECURITY_RIGHT);
				// NEW_LINE is false, so the stage caption sits beside USECURITY_RIGHT. Render sets
				// its text from ZZVIEW_STAGEU_CODE.
				objCLAXWHM_USTAGE_CODE.NEW_LINE = false;
		objCLAXWHM_USTAGE_CODE.Name = "Txt_CLAXWHM_USTAGE_CODE";
		objCLAXWHM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE , "lbl_USTAGE_CODE");
		oXForm.AuthObject(objCLAXWHM_USTAGE_CODE);
				objCLAXWHM_UZADD_DATE.NEW_LINE = true;
		objCLAXWHM_UZADD_DATE.Name = "Txt_CLAXWHM_UZADD_DATE";
		objCLAXWHM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE , "lbl_UZADD_DATE");
		oXForm.AuthObject(objCLAXWHM_UZADD_DATE);
				objCLAXWHM_UZADD_USER.Name = "Txt_CLAXWHM_UZADD_USER";
		objCLAXWHM_UZADD_USER.Caption = _Captions.Caption(UID_CODE , "lbl_UZADD_USER");
		oXForm.AuthObject(objCLAXWHM_UZADD_USER);
				objCLAXWHM_UZCHG_DATE.NEW_LINE = true;
		objCLAXWHM_UZCHG_DATE.Name = "Txt_CLAXWHM_UZCHG_DATE";
		objCLAXWHM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE , "lbl_UZCHG_DATE");
		oXForm.AuthObject(objCLAXWHM_UZCHG_DATE);
				objCLAXWHM_UZCHG_USER.Name = "Txt_CLAXWHM_UZCHG_USER";
		objCLAXWHM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE , "lbl_UZCHG_USER");
		oXForm.AuthObject(objCLAXWHM_UZCHG_USER);
                //===============================================		
            }

            //=================
            // DATA_VFS
            // Set VFS Path
            objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE" ;
            // Index 102002 places it just after the class code's 102000.
            objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE , "lbl_UXDIR_CODE");
            objDATA_VFS_UXDIR_CODE.NEW_CELL=true;
            objDATA_VFS_UXDIR_CODE.NEW_LINE=true;
            objDATA_VFS_UXDIR_CODE.Index=102002;
            objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
            oXForm.AddObject(objDATA_VFS_UXDIR_CODE);
    		objCLAXWHM_XUID_CODE.NEW_LINE = true;
	    	objCLAXWHM_XUID_CODE.Name = "Txt_CLAXWHM_XUID_CODE" ;
		    objCLAXWHM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
		    // The text is fixed to UID_CODE at init, and the caption is added whatever AccessRight
		    // returns.
		    objCLAXWHM_XUID_CODE.Text = UID_CODE;
		    oXForm.AuthObject(objCLAXWHM_XUID_CODE);
        //========================
        /*將一些必要KEY參數隱藏寫在這裏*/
            _Captions.Caption(UID_CODE , "lbl_XUID_CODE");
            // Processed only after every fixed, custom and security field has been added, and then
            // attached to the form.
            objXDepend.Process();
            oXForm.AddXDepend(objXDepend.Depends);
            // The form goes to the window only once it is complete.
            oWindow.AddWebForm(oXForm);

           //===========================================
           // WxfCells Panel
           _WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
           // The grid panel's query code is the same "QID02103B" stored as ZZUSQL_CODE. It shows
           // 15 rows per page, always in VIEW status. Its OnInit runs before WxfLook_Up is set.
           _WebCellsPanel.Name = "Wxf";
           _WebCellsPanel.UID_CODE = UID_CODE;
           _WebCellsPanel.USQL_CODE = "QID02103B";
           _WebCellsPanel.STATUS_CODE = "VIEW";// 表格狀態都是View
           _WebCellsPanel.IsRender = true;
           _WebCellsPanel.DbName = DbName;
           _WebCellsPanel.PageSize = 15;
           _WebCellsPanel.OnInit(objHttpContext);
           // Create Look up Fields Button on Wxf Panel
           _WebCellsPanel.WxfLook_Up = true;
           //
           if (_WebCellsPanel.USQL_CODE != "")
            {
                // USQL_CODE was set just above, so the panel is added here.
                oWindow.AddWxfPanel(_WebCellsPanel);
            }
            //============================================
            oWindow.DbName = DbName;
            // Runs last, after every panel, lookup, form and grid has been handed to the window.
            oWindow.OnInit(objHttpContext);        
		}

        /// <summary>
        /// The order matters. Panel state and toolbars come first, then the view state is written
        /// back, the grid is configured and filtered and then processed, and the window is rendered
        /// last.
        /// </summary>
        public void Render(HtmlTextWriter objTextWriter)
        {
            //=======================================
            objWebPanels.setValue(UID_CODE , "view_status" , _WebCellsPanel.VIEW_STATUS);
			// Copies the grid's VIEW_STATUS and the current stage into the panel store under this
			// window's code.
			objWebPanels[UID_CODE , "stage"] = ZZVIEW_STAGEU_CODE;
            //=======================================
            dbToolbar objToolbar = new dbToolbar();
            // The BASIC toolbar is built from the entity's DATA_STATUS_CODE. Its button set
            // replaces objWebBTNS and is the set added to the window below.
            objToolbar.BTNS_CODE = "BASIC;";
            objToolbar.UID_CODE = UID_CODE;
            objToolbar.Trans = Trans;
            objToolbar.DATA_STATUS_CODE = _UID02103BEntity.DATA_STATUS_CODE;
            objToolbar.Process();
            objWebBTNS = objToolbar.XWebBTNS;
            //==============================================================
            // Data_VFS_Path
            ZZBTNS objBtns = new ZZBTNS();
            // The button code holds two ';'-separated entries and is processed under the FUNS
            // class.
            objBtns.BTNS_CODE = "UID02103B_FUNS;Basic_VFS";
            objBtns.UID_CODE = UID_CODE;
            objBtns.BTN_CLASS_CODE = "FUNS";
            objBtns.Trans = Trans;
            objBtns.DATA_STATUS_CODE = _UID02103BEntity.DATA_STATUS_CODE;
                objBtns.Process();
                if (objBtns.BTNS != null)
                {
                }
            //==============================================================
            // PRINT
            objBtns = new ZZBTNS();
            // A new ZZBTNS is created for the PRINT class, so nothing set for FUNS carries over.
            // Unlike the FUNS pass, this one also passes the view stage.
            objBtns.BTNS_CODE = "ADVANCE;UID02103B";
            objBtns.UID_CODE = UID_CODE;
            objBtns.BTN_CLASS_CODE = "PRINT";
            objBtns.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            objBtns.Trans = Trans;
            objBtns.DATA_STATUS_CODE = _UID02103BEntity.DATA_STATUS_CODE;
            objBtns.Process();
            if (objBtns.BTNS != null)
            {
            }
            //==============================================================
            oWindow.AddToolBar(objWebBTNS);
            //
            objCLAXWHM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
            // The view codes are written back to the session store so the next request reads them
            // in OnInit. They are also given to the window.
            _STATUS_DATA["ZZVIEW_STATUS_CODE"]=ZZVIEW_STATUS_CODE;
            _STATUS_DATA["ZZVIEW_STAGEU_CODE"]=ZZVIEW_STAGEU_CODE;
            oWindow.VIEW_STATUS_CODE=ZZVIEW_STATUS_CODE;
            oWindow.VIEW_STAGEU_CODE=ZZVIEW_STAGEU_CODE;
            //
            _WebCellsPanel.Trans = Trans;
            // 視窗狀態
            _WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            // The grid receives the current view state and event arguments before it is filtered
            // and processed.
            _WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.ZZEventArgs = ZZEventArgs;
            // Points the grid at the current record's PK_DATA.
            _WebCellsPanel.Pointer_Value = _UID02103BEntity.PK_DATA;
            //
            if (_WebCellsPanel.USQL_CODE != "")
            {
                // Rows are limited to CLAXWHM.CLASS_CODE equal to the XCLASS_CODE stored under
                // panel "UID02103A".
                _WebCellsPanel.AddSimpleWhereClause("CLAXWHM", "CLASS_CODE", objWebPanels["UID02103A", "XCLASS_CODE"]);
                // 06.09.2007 增加 ZZLOOKUP_ANY_COLUMN 欄位的下拉打組合 . 
                if (_WebOption.Text != "" && _WebLookup.Text != "")
                {
                    // Lookup filtering is skipped when either text is empty. Otherwise _ZZOption
                    // becomes
                    // ";CLAXWHM.CLASS_CODE;CLAXWHM.WH_CODE;CLAXWHM.ACC_CODE01;...;CLAXWHM.ACC_CODE12",
                    // with a leading ';', and covers the same fourteen columns as the option list.
                    string _ZZOption = "";
                    _ZZOption += ";" + "CLAXWHM.CLASS_CODE";
                    _ZZOption += ";" + "CLAXWHM.WH_CODE";
                    _ZZOption += ";" + "CLAXWHM.ACC_CODE01";
                    _ZZOption += ";" + "CLAXWHM.ACC_CODE02";
                    _ZZOption += ";" + "CLAXWHM.ACC_CODE03";
                    _ZZOption += ";" + "CLAXWHM.ACC_CODE04";
                    _ZZOption += ";" + "CLAXWHM.ACC_CODE05";
                    _ZZOption += ";" + "CLAXWHM.ACC_CODE06";
                    _ZZOption += ";" + "CLAXWHM.ACC_CODE07";
                    _ZZOption += ";" + "CLAXWHM.ACC_CODE08";
                    _ZZOption += ";" + "CLAXWHM.ACC_CODE09";
                    _ZZOption += ";" + "CLAXWHM.ACC_CODE10";
                    _ZZOption += ";" + "CLAXWHM.ACC_CODE11";
                    _ZZOption += ";" + "CLAXWHM.ACC_CODE12";
                    // Writes the option text to the trace at Error level every time this branch
                    // runs.
                    ZZTrace.Error(ZFILE_NAME , "lookup_xxxxxx" + _WebOption.Text);
                    // There are three cases. Option text containing ';' is treated as a column
                    // list and passed under ZZLOOKUP_ANY_COLUMN. Exactly "ZZLOOKUP_ANY_COLUMN"
                    // expands to _ZZOption. Anything else is a single column, for example option
                    // "CLAXWHM.WH_CODE" with lookup "W1" gives AddXWhereClause("",
                    // "CLAXWHM.WH_CODE", "W1").
                    if (_WebOption.Text.IndexOf(";") >= 0)
                    {
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN" , _WebOption.Text, _WebLookup.Text);
                    }
                    else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
                    {
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN" , _ZZOption , _WebLookup.Text);
                    }
                    else
                    {
                        _WebCellsPanel.AddXWhereClause("" , _WebOption.Text , _WebLookup.Text);
                    }

                }


            }
            // Processed only after all where clauses have been added.
            _WebCellsPanel.Process();
            //
            oWindow.WindowsStatus = _STATUS_DATA;
            // The window's UID is set to the same literal as UID_CODE, and the template is empty.
            oWindow.UID_CODE = "UID02103B";
            oWindow.Template = "";
            oWindow.Trans = Trans;
            // The window receives this class's Exceptions list.
            oWindow.Exceptions = Exceptions;

            // Rendering happens last, once the toolbar, status and grid are all in place.
            oWindow.Render(objTextWriter);
        }
        //=========================================
        // Public Area
    	public UID02103BE Entity
        {
            // The setter replaces the entity that setValue, getValue and Render use.
            get { return _UID02103BEntity ; }
            set { _UID02103BEntity = value ; }
        }

        public string ZZLookup
        {
            // Sets the lookup value that Render matches against the option columns.
            get { return _WebLookup.Text; }
            set { _WebLookup.Text = value; }
        }
        
        public string ZZWebOption
        {
            // Sets the column choice that Render interprets in its three-case filter.
            get { return _WebOption.Text; }
            set { _WebOption.Text = value; }
        }

        public WebPanels ZZPanels
        {
            // OnInit overwrites this with the panels created by dbTab.
            get { return objWebPanels ; }
            set { objWebPanels = value; }
        }

    	public string DbName
        {
            // OnInit overwrites this from ZZGeneral.DbName() before building Trans.
            get { return _DbName ; }
            set { _DbName = value; }
        }

        public string ZZLiveBlock
        {
            // OnInit overwrites this from the session store. It then selects the live block for
            // LOGON_ID and LOGON_LANG.
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }

    	public string ZZLOGON_ID
        {
            get { return _ZZLOGON_ID ; }
            set { _ZZLOGON_ID = value; }
        }

    	public string ZZEventOpts
        {
            get { return _ZZEventOpts ; }
            set { _ZZEventOpts = value; }
        }

    	public string ZZVIEW_STATUS_CODE
        {
            // Loaded from the session in OnInit and written back in Render.
            get { return _ZZVIEW_STATUS_CODE ; }
            set { _ZZVIEW_STATUS_CODE = value; }
        }

    	public string ZZVIEW_STAGEU_CODE
        {
            // Loaded in OnInit. Render gives it to the stage caption, the window, the grid, the
            // PRINT buttons and the panel store.
            get { return _ZZVIEW_STAGEU_CODE ; }
            set { _ZZVIEW_STAGEU_CODE = value; }
        }

    	public string ZZEventStatus
        {
            get { return _ZZEventStatus ; }
            set { _ZZEventStatus = value; }
        }

    	public string ZZEventStage
        {
            get { return _ZZEventStage ; }
            set { _ZZEventStage = value; }
        }

    	public string ZZEventArgs
        {
            // Passed to the grid panel in Render.
            get { return _ZZEventArgs ; }
            set { _ZZEventArgs = value; }
        }

    	public string LOGON_LANG
        {
            // If the session gives an empty value, OnInit falls back to the live block.
            get { return _LOGON_LANG ; }
            set { _LOGON_LANG = value; }
        }

    	public string ATVT_CODE
        {
            get { return _ATVT_CODE ; }
            set { _ATVT_CODE = value; }
        }

    	public string DATA_STATUS_CODE
        {
            // Starts as "NONE". Render's toolbar and buttons use the entity's DATA_STATUS_CODE
            // instead of this value.
            get { return _DATA_STATUS_CODE ; }
            set { _DATA_STATUS_CODE = value; }
        }

    }
}
