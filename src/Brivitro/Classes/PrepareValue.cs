using System;
using System.Linq;
using System.Xml.Linq;

namespace Brivitro.Classes
{
    /// <summary>
    /// Conversions of repository values for display and export.
    /// </summary>
    public class PrepareValue
    {
        /// <summary>
        /// Null and DBNull give an empty string.
        /// </summary>
        public static string ToString(object value)
        {
            return value == null || value is DBNull ? string.Empty : value.ToString();
        }

        /// <summary>
        /// Null, DBNull and text that is not a number give null.
        /// </summary>
        public static int? ToInt(object value)
        {
            if (value == null || value is DBNull)
                return null;
            if (value is string)
            {
                int number;
                return int.TryParse((string)value, out number) ? number : (int?)null;
            }
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// "name (title)", or only the name when there is no title.
        /// </summary>
        public static string CreateNameDisplayed(object name, object title)
        {
            string titleText = ToString(title);
            return string.IsNullOrEmpty(titleText) ? ToString(name) : ToString(name) + " (" + titleText + ")";
        }

        /// <summary>
        /// The description as the editor holds it, to be stored.
        /// </summary>
        public static string GetHtmlText(Brivitro.UserControls.HtmlUserControl htmlUserControl)
        {
            return htmlUserControl.HtmlText;
        }

        public static string SetDateWithFormatting(DateTime date)
        {
            return date.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// An HTML description as XML content: its nodes when it is well-formed, else the text.
        /// </summary>
        public static object HtmlTextToXml(string html)
        {
            if (string.IsNullOrEmpty(html))
                return null;
            try
            {
                return XElement.Parse("<root>" + html + "</root>").Nodes().ToList();
            }
            catch (System.Xml.XmlException)
            {
                return html;
            }
        }
    }
}
