// The example host: it does the host's part for one request and no more.
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Mono.Data.Sqlite;

namespace Ixlelin.Example
{
    public static class Program
    {
        /// <summary>
        /// Each argument is one request field NAME=VALUE. Creates the database when it is missing,
        /// runs a new UID02103BUI through OnInit, Process and Render, and writes the page.
        /// </summary>
        public static void Main(string[] args)
        {
            if (!File.Exists(ZZGeneral.DbName()))
            {
                using (SqliteConnection connection = new SqliteConnection("Data Source=" + ZZGeneral.DbName()))
                {
                    connection.Open();
                    foreach (string script in new[] { "Ixlelin.sql", "UID02103B.sql", "demo.sql" })
                    {
                        using (SqliteCommand command = connection.CreateCommand())
                        {
                            command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, script));
                            command.ExecuteNonQuery();
                        }
                    }
                }
            }
            string query = string.Join("&", args.Select(arg => arg.Split(new[] { '=' }, 2))
                .Select(field => HttpUtility.UrlEncode(field[0]) + "=" + HttpUtility.UrlEncode(field.Length > 1 ? field[1] : "")));
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/UID02103B", query), new HttpResponse(Console.Out));
            UID02103BUI panel = new UID02103BUI();
            panel.OnInit(HttpContext.Current);
            panel.Process();
            using (HtmlTextWriter writer = new HtmlTextWriter(Console.Out))
                panel.Render(writer);
        }
    }
}
