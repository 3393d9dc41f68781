/*
 * Writes host, database and login values for the admin_panel and brivitro sections into an XML
 * file under the folder named by the appdata environment variable. SaveLoginValues first has
 * CreateConfFile write a blank template over any earlier file. It then reloads that file and fills
 * each element through SetLoginValue, which saves the whole document after every change. Any
 * failure is swallowed, so callers get no sign that nothing was saved.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace RepositoryCreator.Helpers
{
    public class ConfigurationFileHelper
    {
        /// <summary>
        /// Read once when the type is initialised, so a later change to the environment variable is
        /// not picked up.
        /// </summary>
        private static string CONF_PATH = Environment.GetEnvironmentVariable("appdata") + @"\Brivitro\BrivitroConnectionInfo.xml";

        public static void SaveLoginValues(string host, string database, string adminLogin, string brivitroLogin)
        {
            try
            {
                if (CreateConfFile())
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, Load does not fetch external DTDs or entities that the
                    // file refers to.
                    doc.XmlResolver = null;
                    doc.Load(CONF_PATH);
                    SetLoginValue(doc, "admin_panel", "host", host);
                    SetLoginValue(doc, "admin_panel", "database", database);
                    SetLoginValue(doc, "admin_panel", "login", adminLogin);
                    // Both sections get the same host and database; only the login differs.
                    SetLoginValue(doc, "brivitro", "host", host);
                    SetLoginValue(doc, "brivitro", "database", database);
                    SetLoginValue(doc, "brivitro", "login", brivitroLogin);
                    
                }

            }
            catch (Exception) { }
        }
        /// <summary>
        /// Returns true only after the template is written. Any exception, such as denied access to
        /// the folder or file, returns false, and SaveLoginValues then skips the update.
        /// </summary>
        private static bool CreateConfFile()
        {
            try
            {
                string brivitroPath = Environment.GetEnvironmentVariable("appdata") + @"\Brivitro";
                if (!Directory.Exists(brivitroPath))
                    Directory.CreateDirectory(brivitroPath);

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(@"
                        <info>
                          <admin_panel>
                            <host></host>
                            <database></database>
                            <login></login>
                          </admin_panel>
                          <brivitro>
                            <host>
                            </host>
                            <database>
                            </database>
                            <login>
                            </login>
                          </brivitro>
                        </info>");

                // The writer creates or truncates the file, so values saved earlier are lost on
                // each call.
                using (XmlTextWriter writer = new XmlTextWriter(CONF_PATH, System.Text.Encoding.UTF8))
                {
                    writer.Formatting = System.Xml.Formatting.Indented;
                    doc.Save(writer);
                }


                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Selects the element at info/section/name from the document root and replaces its text;
        /// for example, section admin_panel and name host give info/admin_panel/host. A missing
        /// element throws, and SaveLoginValues catches it; values set before that point are already
        /// on disk because each call saves the file.
        /// </summary>
        private static void SetLoginValue(XmlDocument doc, string section, string name, string value)
        {
            StringBuilder path = new StringBuilder();
            path.AppendFormat(@"info/{0}/{1}", section, name);
            XmlNode node = doc.SelectSingleNode(path.ToString());

            if (node == null) throw new Exception("Node:\n" + path + "\ndoes not exists");

            node.InnerText = value;

            doc.Save(CONF_PATH);
        }
    }
}
