/*
 * Parses an XML string, keeps the raw text in Name3, and fills one DataRow with one column per
 * child of the root element, holding its HTML-decoded text. The result of CanSave on that row is
 * returned.
 */
using System;
using System.Linq;
using System.Web;

namespace App
{
    class XmlRecordModel : RallaFen.DAO.MVC.BaseModel
    {
        internal bool LoadFromXml(
            string xml)
        {
            System.Data.DataTable table =
                new System.Data.DataTable();

            System.Xml.XmlDocument xmlDoc =
                new System.Xml.XmlDocument();
            xmlDoc.XmlResolver = null;

            xmlDoc.LoadXml(xml);

            this.Name3 =
                xml;
            System.Data.DataRow row = table.NewRow();
            foreach (System.Xml.XmlNode node in xmlDoc.DocumentElement.ChildNodes)
            {
                var nodeName = node.Name;
                if (!table.Columns.Contains(
                    nodeName))
                {
                    var _Column = table.Columns.Add(nodeName);
                }

                // A repeated child name overwrites the earlier value. The row is never added to
                // the table.
                row[node.Name] = HttpUtility.HtmlDecode(node.InnerText);
            }

            return CanSave(row);
        }
    }
}
