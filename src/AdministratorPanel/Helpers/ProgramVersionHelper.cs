/*
 * Builds a "version.update.build" string from application settings and keeps it in a static field
 * after the first read. For example, settings 2, 1 and 7 give "2.1.7".
 */
using System;
using System.Linq;
using System.Text;

namespace AdministratorPanel.Helpers
{
    public class ProgramVersionHelper
    {
        private static string versionDescriptive;

        public static string VersionDescriptive {
            get {
                // The cache counts as empty when it is null or "", so an empty result is rebuilt
                // on every read.
                if (String.IsNullOrEmpty(versionDescriptive)) {
                    versionDescriptive = GetVersionDescriptive();
                }
                return versionDescriptive;
            }
        }

        private static string GetVersionDescriptive()
        {
            return new StringBuilder().Append(Brivitro.Properties.Settings.Default.version)
                        .Append(".")
                        .Append(Brivitro.Properties.Settings.Default.update)
                        .Append(".")
                        .Append(Brivitro.Properties.Settings.Default.build)
                        .ToString();
        }
    }
}
