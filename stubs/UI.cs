// Stand-in for the host's web framework Ixlelin.Framework.UI: the controller's base, the request's
// status and panel values, the form components, toolbar, lookup bar and grid, and a plain HTML
// window that renders them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    public class BaseAction
    {
        public StreamContext Trans;
        public string DbName = "";
        public string ZZEventArgs = "";
        public string ZZVIEW_STATUS_CODE = "";

        public virtual void OnInit(HttpContext objHttpContext) { }
        public virtual void Render(HtmlTextWriter objTextWriter) { }
        public virtual void OnRetrieve(string cDefined_Code) { }
        public virtual void OnAddNew() { }
        public virtual void OnUpdate() { }
        public virtual void OnDelete() { }
        public virtual void OnDefault() { }
        public virtual void OnUserDef(string cAction_Code, string cDefined_Code) { }

        /// <summary>
        /// Dispatches ZZEventArgs, "ACTION;CODE", to its handler.
        /// </summary>
        public virtual void Process()
        {
            string[] args = (ZZEventArgs + ";").Split(';');
            switch (args[0])
            {
                case "": break;
                case "RETRIEVE": OnRetrieve(args[1]); break;
                case "ADDNEW": OnAddNew(); break;
                case "UPDATE": OnUpdate(); break;
                case "DELETE": OnDelete(); break;
                case "DEFAULT": OnDefault(); break;
                default: OnUserDef(args[0], args[1]); break;
            }
        }
    }

    /// <summary>
    /// The request's status fields.
    /// </summary>
    public class XStatus : VContexts
    {
        public void OnInit(HttpContext objHttpContext)
        {
            foreach (string name in new[] { "ZZLiveBlock", "LOGON_LANG", "IsPostBack", "ZZEventArgs", "ZZEventStatus", "ZZEventStage", "ZZEventOpts", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE" })
                this[name] = objHttpContext.Request[name];
        }
    }

    /// <summary>
    /// Values shared by the panels of one tab, carried by the ZZPanel.UID.KEY fields.
    /// </summary>
    public class WebPanels : VContexts
    {
        private Dictionary<string, VContexts> _Contexts = new Dictionary<string, VContexts>();

        public string this[string uid, string key]
        {
            get { return this[uid + "." + key]; }
            set { this[uid + "." + key] = value; }
        }

        public void setValue(string uid, string key, VContexts value)
        {
            _Contexts[uid + "." + key] = value;
        }

        public VContexts getVContexts(string uid, string key)
        {
            VContexts value;
            return _Contexts.TryGetValue(uid + "." + key, out value) ? value : new VContexts();
        }
    }

    public class dbTab : BLogic
    {
        public string UID_CODE = "";
        public WebPanels Panels = new WebPanels();

        public void Create()
        {
            HttpRequest request = HttpContext.Current.Request;
            foreach (string name in request.QueryString.AllKeys.Concat(request.Form.AllKeys))
            {
                if (name != null && name.StartsWith("ZZPanel."))
                    Panels[name.Substring(8)] = request[name];
            }
        }
    }

    public class AComponent
    {
        public string Name = "";
        public string Caption = "";
        public string Text = "";
        public int Length;
        public int Height;
        public int Decimal_Point;
        public string STATUS_CODE = "";
        public bool Compulsory;
        public int COLSPAN;
        public int ROWSPAN;
        public int Index;
        public bool NEW_LINE;
        public bool NEW_CELL;
        public bool LINE_REVEAL;
    }

    public class WebTextBox : AComponent
    {
        public string OnBlurEvents = "";
        public string UGET_CODE = "";
        public WebBrowser Browser;
    }

    public class WebCaption : AComponent { }
    public class WebHideBox : AComponent { }
    public class WebDateBox : AComponent { }
    public class WebCheckBox : AComponent { }
    public class WebFloatBox : AComponent { }

    public class WebBrowser
    {
        public string UGET_CODE = "";
        public string Data_Viewer = "";
        public string ACTIVE_FIELD = "";
    }

    public class XForm
    {
        public string UID_CODE = "";
        public string DbName = "";
        internal List<AComponent> Objects = new List<AComponent>();

        public void AddObject(AComponent component)
        {
            Objects.Add(component);
        }

        public void AuthObject(AComponent component)
        {
            Objects.Add(component);
        }

        public void AddXDepend(List<string> depends)
        {
        }
    }

    public class XDepend : BLogic
    {
        public string UID_CODE = "";
        public List<string> Depends = new List<string>();

        public void Process()
        {
        }
    }

    public class XOption : BLogic
    {
        public string UID_CODE = "";
    }

    /// <summary>
    /// The panel's custom fields.
    /// </summary>
    public class ZZCDF : BLogic
    {
        public string UID_CODE = "";
        public List<VContexts> ZZCDFS = new List<VContexts>();

        public void Process()
        {
            ZZCDFS = Trans.Query("SELECT * FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
        }
    }

    /// <summary>
    /// No caption store in the stand-in: a caption is its label less "lbl_".
    /// </summary>
    public class ZZCaptions
    {
        public string DbName = "";

        public void LoadCaption()
        {
        }

        public string Caption(string uid, string label)
        {
            return label.StartsWith("lbl_") ? label.Substring(4) : label;
        }
    }

    public class WebOption
    {
        internal List<KeyValuePair<string, string>> Options = new List<KeyValuePair<string, string>>();

        public string Name = "";
        public string Text = "";
        public string STATUS_CODE = "";
        public string VIEW_STATUS_CODE = "";
        public string VIEW_STAGEU_CODE = "";

        public void Add(string value, string caption)
        {
            Options.Add(new KeyValuePair<string, string>(value, caption));
        }
    }

    public class WebLookup : BLogic
    {
        public string Name = "Txt_Quick_Lookup";
        public string Text = "";
        public string UGET_CODE = "";
        public string DbName = "";
        public WebOption XWebOption;
    }

    public class WebBTNS : List<string> { }

    public class dbToolbar : BLogic
    {
        public string BTNS_CODE = "";
        public string UID_CODE = "";
        public string DATA_STATUS_CODE = "";
        public WebBTNS XWebBTNS = new WebBTNS();

        /// <summary>
        /// The BASIC buttons; UPDATE and DELETE only for a Verified record.
        /// </summary>
        public void Process()
        {
            XWebBTNS = new WebBTNS();
            foreach (string events in new[] { "RETRIEVE;FIRST", "RETRIEVE;PREV", "RETRIEVE;NEXT", "RETRIEVE;LAST", "RETRIEVE;LOOKUP", "ADDNEW", "UPDATE", "DELETE", "DEFAULT" })
            {
                if (DATA_STATUS_CODE == "Verified" || (events != "UPDATE" && events != "DELETE"))
                    XWebBTNS.Add(events);
            }
        }
    }

    /// <summary>
    /// No function or print buttons in the stand-in: BTNS stays null.
    /// </summary>
    public class ZZBTNS : BLogic
    {
        public string BTNS_CODE = "";
        public string UID_CODE = "";
        public string BTN_CLASS_CODE = "";
        public string DATA_STATUS_CODE = "";
        public string VIEW_STAGEU_CODE = "";
        public WebBTNS BTNS;

        public void Process()
        {
        }
    }

    /// <summary>
    /// The grid: at most PageSize rows of the query USQL_CODE, with the where clauses added.
    /// </summary>
    public class WebCellsPanel : BLogic
    {
        private List<Action<ZZQLite>> _Where = new List<Action<ZZQLite>>();

        public string ZZMUKI_EDITION = "";
        public string Name = "";
        public string UID_CODE = "";
        public string USQL_CODE = "";
        public string STATUS_CODE = "";
        public bool IsRender;
        public string DbName = "";
        public int PageSize;
        public bool WxfLook_Up;
        public VContexts VIEW_STATUS = new VContexts();
        public string VIEW_STATUS_CODE = "";
        public string VIEW_STAGEU_CODE = "";
        public string ZZEventArgs = "";
        public string Pointer_Value = "";
        public Wxf Wxf = new Wxf();

        public void OnInit(HttpContext objHttpContext)
        {
        }

        public void AddSimpleWhereClause(string table, string column, string value)
        {
            _Where.Add(q => q.AddSimpleWhereClause(table, column, value));
        }

        public void AddXWhereClause(string group, string columns, string text)
        {
            _Where.Add(q => q.AddXWhereClause(group, columns, text));
        }

        public void Process()
        {
            ZZSQLStatement statement = new ZZSQLStatement { Trans = Trans, UID_CODE = UID_CODE, Restrict = PageSize };
            statement.Process(USQL_CODE);
            ZZQLite query = statement.oZZQLite;
            _Where.ForEach(where => where(query));
            query.Make();
            QueryRows rows = new QueryRows(Trans) { CommandText = query.SQLStatement };
            rows.Open();
            Wxf.XDeclareStart();
            query.AttributeMappings.ForEach(Wxf.XDeclare);
            Wxf.XDeclareFinal();
            ZZCOLUMN column = new ZZCOLUMN { Trans = Trans };
            for (; !rows.EOF; rows.MoveNext())
            {
                Wxf.AddNew();
                List<string> keys = new List<string>();
                for (int i = 0; i < query.AttributeMappings.Count; i++)
                {
                    AttributeMapping mapping = query.AttributeMappings[i];
                    Wxf[mapping.Name] = rows[i];
                    column.getDefault(mapping.TableName, mapping.ColumnName);
                    if (column.PK_COLUMN_BIT)
                        keys.Add(ZZGeneral.Base64Encoder(mapping.ColumnName + "=" + rows[i]));
                }
                Wxf.PK_DATA = string.Join("|", keys);
                Wxf.Update();
            }
            rows.Close();
        }
    }

    /// <summary>
    /// One HTML page: a form posting back with the status and panel values, the toolbar, the lookup
    /// bar, the exceptions, the form's components in Index order and the grid.
    /// </summary>
    public class Window : BLogic
    {
        private WebPanels _Panels = new WebPanels();
        private WebLookup _Lookup;
        private XForm _Form = new XForm();
        private WebCellsPanel _Grid;
        private WebBTNS _ToolBar = new WebBTNS();

        public string LOGON_LANG = "";
        public string DbName = "";
        public string UID_CODE = "";
        public string Template = "";
        public string VIEW_STATUS_CODE = "";
        public string VIEW_STAGEU_CODE = "";
        public XStatus WindowsStatus = new XStatus();
        public List<LogisticException> Exceptions = new List<LogisticException>();

        public void AddPanels(WebPanels panels) { _Panels = panels; }
        public void AddLookUp(WebLookup lookup) { _Lookup = lookup; }
        public void AddWebForm(XForm form) { _Form = form; }
        public void AddWxfPanel(WebCellsPanel grid) { _Grid = grid; }
        public void AddToolBar(WebBTNS buttons) { _ToolBar = buttons; }

        /// <summary>
        /// Loads each component's, the option's and the lookup's Text from the request field of
        /// its Name, where there is one.
        /// </summary>
        public void OnInit(HttpContext objHttpContext)
        {
            Func<string, string, string> load = (name, text) => objHttpContext.Request[name] ?? text;
            _Form.Objects.ForEach(c => c.Text = load(c.Name, c.Text));
            if (_Lookup != null)
            {
                _Lookup.Text = load(_Lookup.Name, _Lookup.Text);
                _Lookup.XWebOption.Text = load(_Lookup.XWebOption.Name, _Lookup.XWebOption.Text);
            }
        }

        private static string Input(string type, string name, string value)
        {
            return "<input type=\"" + type + "\" name=\"" + HttpUtility.HtmlAttributeEncode(name) + "\" value=\"" + HttpUtility.HtmlAttributeEncode(value) + "\" />\n";
        }

        public void Render(HtmlTextWriter objTextWriter)
        {
            objTextWriter.Write("<html><body>\n<form method=\"post\" id=\"" + UID_CODE + "\">\n");
            foreach (KeyValuePair<string, string> field in WindowsStatus.Values.Where(f => f.Key != "ZZEventArgs" && f.Key != "IsPostBack"))
                objTextWriter.Write(Input("hidden", field.Key, field.Value));
            objTextWriter.Write(Input("hidden", "IsPostBack", "Y"));
            foreach (KeyValuePair<string, string> panel in _Panels.Values)
                objTextWriter.Write(Input("hidden", "ZZPanel." + panel.Key, panel.Value));
            objTextWriter.Write("<div class=\"toolbar\">\n" + string.Concat(_ToolBar.Select(b => Input("submit", "ZZEventArgs", b))) + "</div>\n");
            if (_Lookup != null)
            {
                objTextWriter.Write("<div class=\"lookup\"><select name=\"" + _Lookup.XWebOption.Name + "\">\n");
                foreach (KeyValuePair<string, string> option in _Lookup.XWebOption.Options)
                    objTextWriter.Write("<option value=\"" + HttpUtility.HtmlAttributeEncode(option.Key) + "\"" + (option.Key == _Lookup.XWebOption.Text ? " selected" : "") + ">" + HttpUtility.HtmlEncode(option.Value) + "</option>\n");
                objTextWriter.Write("</select>\n" + Input("text", _Lookup.Name, _Lookup.Text) + "</div>\n");
            }
            foreach (LogisticException ex in Exceptions)
                objTextWriter.Write("<div class=\"exception\">" + HttpUtility.HtmlEncode(ex.Name + " " + ex.Logistic + " " + ex.Refx) + "</div>\n");
            foreach (AComponent c in _Form.Objects.OrderBy(c => c.Index))
            {
                if (c is WebHideBox || c.STATUS_CODE == "HIDDEN")
                    objTextWriter.Write(Input("hidden", c.Name, c.Text));
                else if (c is WebCaption)
                    objTextWriter.Write("<div>" + HttpUtility.HtmlEncode(c.Caption) + ": <span id=\"" + c.Name + "\">" + HttpUtility.HtmlEncode(c.Text) + "</span></div>\n");
                else
                    objTextWriter.Write("<div><label>" + HttpUtility.HtmlEncode(c.Caption) + "</label> " + Input(c is WebCheckBox ? "checkbox" : "text", c.Name, c.Text) + "</div>\n");
            }
            if (_Grid != null)
            {
                Wxf wxf = _Grid.Wxf;
                objTextWriter.Write("<table class=\"" + _Grid.Name + "\">\n<tr>" + string.Concat(wxf.Columns.Select(c => "<th>" + c + "</th>")) + "</tr>\n");
                foreach (VContexts row in wxf.Rows)
                    objTextWriter.Write("<tr data-pk=\"" + row["PK_DATA"] + "\"" + (row["PK_DATA"] == _Grid.Pointer_Value ? " class=\"pointer\"" : "") + ">"
                        + string.Concat(wxf.Columns.Select(c => "<td>" + HttpUtility.HtmlEncode(row[c]) + "</td>")) + "</tr>\n");
                objTextWriter.Write("</table>\n");
            }
            objTextWriter.Write("</form>\n</body></html>\n");
        }
    }
}
