/*
 * Saves and reads connection settings (host, database and login for an "admin_panel" section and a
 * "brivitro" section) in an XML file under the user's application data folder. CreateConfFile
 * starts from a fixed XML skeleton and fills each node through SetLoginValue, then writes the
 * document as indented UTF-8. GetLoginValue reads a value back with the same "info/section/name"
 * path. SetLoginValue also saves the document to the file on every call, so the folder must exist
 * before the first value is set.
 */
#region Using

using System;
using System.Text;
using System.IO;
using System.Xml;
using AdministratorPanel.DataClasses;

#endregion

namespace AdministratorPanel.Helpers
{
    public class ConfigurationFileHelper
    {
        #region Attributes

        /// <summary>
        /// If the "appdata" variable is unset, the concatenation treats null as empty, leaving a
        /// path that starts at "\Brivitro\".
        /// </summary>
        private static string CONF_PATH = Environment.GetEnvironmentVariable("appdata") + @"\Brivitro\" + "BrivitroConnectionInfo.xml";

        #endregion

        #region Methods

        public static bool CreateConfFile(LoginInfo loginInfo)
        {
            try
            {
                // create configuration file
                string folderPath = Environment.GetEnvironmentVariable("appdata") + @"\Brivitro";
                // This has to run before any SetLoginValue call, because each of those calls
                // writes the file.
                if (!Directory.Exists(folderPath))
                    Directory.CreateDirectory(folderPath);

                XmlDocument xmlDocument = new XmlDocument();
                // The skeleton decides which paths exist. SetLoginValue throws on any path that is
                // not here, so a new setting needs a node added to this markup first.
                xmlDocument.LoadXml(
                    @"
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

                // set admin_panel params
                SetLoginValue(xmlDocument, "admin_panel", "host", loginInfo.AdminHost);
                SetLoginValue(xmlDocument, "admin_panel", "database", loginInfo.AdminDatabase);
                SetLoginValue(xmlDocument, "admin_panel", "login", loginInfo.AdminLogin);

                // set brivitro params
                SetLoginValue(xmlDocument, "brivitro", "host", loginInfo.BrivitroHost);
                SetLoginValue(xmlDocument, "brivitro", "database", loginInfo.BrivitroDatabase);
                SetLoginValue(xmlDocument, "brivitro", "login", loginInfo.BrivitroLogin);

                //save file
                using (XmlTextWriter xmlTextWriter = new XmlTextWriter(CONF_PATH, Encoding.UTF8))
                {
                    // This last save replaces the unformatted copies written by SetLoginValue with
                    // an indented version.
                    xmlTextWriter.Formatting = Formatting.Indented;
                    xmlDocument.Save(xmlTextWriter);
                }
                return true;
            }
            catch (Exception)
            {                
                // A missing node, an IO error or a bad path all end here. The caller gets only
                // false, with no detail.
                return false;
            }
        }

        /// <summary>
        /// Builds a path relative to the document, for example section "brivitro" and name "host"
        /// give "info/brivitro/host". It returns that node's InnerText and throws, naming the path,
        /// if no node matches.
        /// </summary>
        public static string GetLoginValue(XmlDocument doc, string section, string name)
        {
            StringBuilder nodeName = new StringBuilder();
            nodeName.AppendFormat("info/{0}/{1}", section, name);

            XmlNode node = doc.SelectSingleNode(nodeName.ToString());
            if (node == null)
                throw new Exception("Node:\n" + nodeName.ToString() + "\ndoes not exists");
            else
                return node.InnerText;
        }

        private static void SetLoginValue(XmlDocument doc, string section, string name, string value)
        {
            StringBuilder nodeName = new StringBuilder();
            nodeName.AppendFormat("info/{0}/{1}", section, name);

            XmlNode node = doc.SelectSingleNode(nodeName.ToString());

            if (node == null)
                throw new Exception("Node:\n" + nodeName.ToString() + "\ndoes not exists");
            else
                node.InnerText = value;
            // Writes the whole document on every call, so after the six calls in CreateConfFile
            // the file has been written six times.
            doc.Save(CONF_PATH);
        }

        #endregion
    }
}
