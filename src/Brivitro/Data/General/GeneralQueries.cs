/*
 * Queries an Oracle or SQL Server database, picked by the DatabasetType argument, for its version
 * banner and its current server clock. When anything fails, it shows an error box and returns a
 * fallback value. GetDatabaseVersion builds on GetVersionDescription: it takes the banner text and
 * parses a year (SQL Server) or a release number (Oracle) from it, then maps that to a
 * DatabasetType or to null. Each query opens its own connection from the given connection string,
 * so calls share no state.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.OracleClient;
using CustomMessageBox;
using static Brivitro.Classes.DatabaseTypeEnum;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Brivitro.Data.General {
	public class GeneralQueries {
		/// <summary>
		/// Returns the first banner row the server gives. It returns "Wrong database's type." when
		/// the type is null or unknown, or when the query yields no row. It returns an empty string
		/// after any exception. Each failure also shows an error box.
		/// </summary>
		public static string GetVersionDescription(DatabasetType? databasetType, string connectionString) {
			try {
				switch (databasetType) {
					case DatabasetType.Oracle: {
						// v$version holds several rows; only those whose banner begins with
						// 'Oracle' are kept, and only the first is read.
						var query = @"select banner from v$version where banner like 'Oracle%'";

						using (var conn = new OracleConnection(connectionString)) {
							conn.Open();
							using (var command = new OracleCommand(query, conn)) {
								// CloseConnection ties the reader to the connection, and the using
								// blocks still dispose the command and the connection when the
								// method returns early from inside them.
								var dataReader = command.ExecuteReader(CommandBehavior.CloseConnection);
								if (dataReader.Read())
									return dataReader["banner"] as string;
							}
						}
						break;
					}
					case DatabasetType.SqlServer: {
						var query = @"select @@VERSION as version";
						using (var conn = new SqlConnection(connectionString)) {
							conn.Open();
							using (var command = new SqlCommand(query, conn)) {
								var dataReader = command.ExecuteReader(CommandBehavior.CloseConnection);
								// The return inside the loop ends it after the first row, so this
								// acts like an if.
								while (dataReader.Read())
									return dataReader["version"] as string;
							}
						}
						break;
					}

					default:
						break;
				}
				CustomMessageBoxForm.Show(@"Wrong database's type.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return "Wrong database's type.";
			}
			catch (Exception e) {
				CustomMessageBoxForm.Show(@"Error while retrieving database's version: " + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns SqlServer_2000 for SQL Server 2000 and SqlServer for years 2001 through 2014. It
		/// returns Oracle for releases 9 through 12. Newer versions are returned only when the
		/// prompt comes back OK. Every other path shows an error box and returns null.
		/// </summary>
		public static DatabasetType? GetDatabaseVersion(DatabasetType? databasetType, string connectionString) {
			var versionDescription = GetVersionDescription(databasetType, connectionString);


			switch (databasetType) {
				case DatabasetType.SqlServer: {
					// Anchored at the start: the banner must open with the product name, one or
					// more spaces and exactly four digits, so "Microsoft SQL Server 2012 ..."
					// matches.
					var regex = new Regex(@"^Microsoft SQL Server( )+([0-9]{4})", RegexOptions.IgnoreCase);

					var m = regex.Match(versionDescription);
					if (m.Success) {
						// Groups[0] is the whole match, and stripping the product name and
						// trimming leaves the year, e.g. "Microsoft SQL Server  2008" becomes
						// "2008" and then 2008.
						string versionStr = m.Groups[0].Value;
						versionStr = versionStr.Replace("Microsoft SQL Server", string.Empty);
						versionStr = versionStr.Trim();
						int versionInt;
						if (int.TryParse(versionStr, out versionInt)) {
							// Years below 2000 show their own message and then fall through to the
							// generic error and null.
							if (versionInt < 2000) {
								CustomMessageBoxForm.Show("This version of SQL Server is not supported.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
							else if (versionInt > 2014) {
								if (CustomMessageBoxForm.Show("This version of SQL Server is not supported. Try anyway?", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error) == DialogResult.OK)
									return DatabasetType.SqlServer;
							}
							else {
								// Every year from 2001 to 2014 maps to SqlServer. For example,
								// 2008 gives SqlServer.
								return (versionInt == 2000) ? DatabasetType.SqlServer_2000 : DatabasetType.SqlServer;
							}
						}
					}
					break;
				}
				case DatabasetType.Oracle: {
					// Unanchored, so the first "Release" followed by digits anywhere in the banner
					// counts; group 1 stops at the first non-digit, so "Release 11.2.0.4.0" yields
					// 11.
					var regex = new Regex(@"Release ([0-9]+)", RegexOptions.IgnoreCase);

					var m = regex.Match(versionDescription);
					if (m.Success) {
						var versionStr = m.Groups[1].Value;
						int versionInt;
						if (int.TryParse(versionStr, out versionInt)) {
							// Releases under 9 show a message and then fall through to the generic
							// error and null.
							if (versionInt < 9) {
								CustomMessageBoxForm.Show("This version of Oracle is not supported.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
							else if (versionInt > 12) {
								if (CustomMessageBoxForm.Show("This version of Oracle is not supported. Try anyway?", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error) == DialogResult.OK)
									return DatabasetType.Oracle;
							}
							else {
								return DatabasetType.Oracle;
							}
						}

					}
					break;
				}
				default:
					break;
			}

			// Reached on a failed match or parse, a rejected version, a prompt not answered OK, or
			// an unknown type.
			CustomMessageBoxForm.Show(@"Error while retrieving database's version.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			return null;
		}

		/// <summary>
		/// The server formats its clock as text in a fixed pattern, which is parsed with the
		/// invariant culture, so neither session nor client date settings matter. The result has no
		/// time zone. It returns null, with an error box, on an unknown type, no row, or any
		/// exception, including a text that fails the parse.
		/// </summary>
		public static DateTime? GetServerTime(string connectionString, DatabasetType? type) {
			try {
				switch (type) {
					case DatabasetType.Oracle: {
							// MM-DD-YYYY HH24:MI:SS matches the parse pattern MM-dd-yyyy HH:mm:ss:
							// Oracle's MI is minutes, as .NET's mm is, and HH24 gives the 24-hour
							// clock that HH expects.
							var query = @"SELECT TO_CHAR (SYSDATE, 'MM-DD-YYYY HH24:MI:SS') value FROM DUAL";
							using (var conn = new OracleConnection(connectionString)) {
								conn.Open();
								using (var command = new OracleCommand(query, conn)) {
									var dataReader = command.ExecuteReader(CommandBehavior.CloseConnection);
									if (dataReader.Read()) {
										return DateTime.ParseExact(dataReader["value"] as string,
											"MM-dd-yyyy HH:mm:ss",
											CultureInfo.InvariantCulture);
									}
								}
							}
							break;
						}
					case DatabasetType.SqlServer: {
							// Style 120 gives yyyy-mm-dd hh:mi:ss on a 24-hour clock, and
							// VARCHAR(19) holds exactly those 19 characters, matching the parse
							// pattern below.
							var query = @"SELECT CONVERT(VARCHAR(19), GETDATE(), 120) as date";
							using (var conn = new SqlConnection(connectionString)) {
								conn.Open();
								using (var command = new SqlCommand(query, conn)) {
									var dataReader = command.ExecuteReader(CommandBehavior.CloseConnection);
									while (dataReader.Read())
										return DateTime.ParseExact(dataReader["date"] as string,
											"yyyy-MM-dd HH:mm:ss",
											CultureInfo.InvariantCulture);
								}
							}
							break;
						}

					default:
						break;
				}
				CustomMessageBoxForm.Show(@"Wrong database's type.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
			catch (Exception e) {
				CustomMessageBoxForm.Show(@"Error while retrieving database's time: " + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
		}
	}
}
