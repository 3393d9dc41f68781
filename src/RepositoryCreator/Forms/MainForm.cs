/*
 * Drives a six-page wizard that connects to a SQL Server and then does one of three things: it
 * creates a repository database by running a script batch by batch, upgrades an older repository
 * with versioned scripts, or connects to an existing one and adds a login, database user and
 * licence row for a new user. Page indexes follow the order of wizardControl.Pages: 0
 * welcome/login, 1 upgrade, 2 progress, 3 error, 4 user and 5 completion. Next clicks are
 * dispatched by the current page index. Each handler either sets SelectedPageIndex itself or goes
 * through ChangeWizardPage, which keeps visitedPages and actualPageIndex as the back history that
 * PrevClick walks. ToProgressWindow fills the instructions list, and scriptBackgroundWorker runs
 * it when page 2 is entered. Whether the collected exceptions text is empty decides between the
 * error page and the user page. connectionStringBuilder is built on page 0 and every later
 * database call shares it.
 */
namespace RepositoryCreator.Forms
{
    #region USINGS

    #region BASE .NET

    using System;
    using System.Windows.Forms;
    using System.IO;
    using System.Data.SqlClient;
    using System.Text;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Diagnostics;
    using System.Threading;

    #endregion

    #region DEVEXPRESS

    using DevExpress.XtraEditors;
    using DevExpress.XtraWizard;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.LookAndFeel;
    using DevExpress.Utils;

    #endregion

    #region REPOSITORY CREATOR

    using Helpers;
    using Data;

    #endregion
    #endregion

    public partial class MainForm : XtraForm
    {
        #region CONSTS

        /// <summary>
        /// Written unchanged as the [key] column of every licence row that AddLicenses inserts.
        /// </summary>
        private const String FREE_KEY = "LPDEDKDFLJABJKLCOCBBONBKJCIMDBMAKCMDPPAKIPHFEGKFCOCNBABGAHMKJKAJKNGBHIPDEIHIFOGAJEKMLFHHDEEEHOGJEHLLEMJLJAAOLALLABLOMJPJPHEIDALBDBLJNPKCMMDPCBOPGNDBJJFNAAJFNOOACOOBIMCAPLEEIFMNJHJJDDDBIAENLCJHLHPDNHFKPEFKOMJNAAAEPEPBNDOLDBKGPFEFECFKAGNNPHNDNIOKPPGEHCLGCEAD";

        #endregion

        #region VARIABLES

        /// <summary>
        /// Both paths are relative, so they resolve against the process's current directory.
        /// Upgrade scripts are found in this folder by a name pattern; the creation script is read
        /// from SCRIPT_PATH.
        /// </summary>
        private const String SCRIPT_CATALOG_PATH = @"Scripts";
        private const String SCRIPT_PATH = @"Scripts\create_repository.sql";

        /// <summary>
        /// Built when Next is clicked on page 0, at first without a database. Once an existing
        /// repository is found, InitialCatalog is set to its name, so from then on AddLicenses, the
        /// script run and the connected-users query all connect straight to that database.
        /// </summary>
        private SqlConnectionStringBuilder connectionStringBuilder;

        /// <summary>
        /// SQL batches run in list order. Each progress report carries its batch's index, which the
        /// ProgressChanged handler uses to echo that batch into the details box.
        /// </summary>
        private List<String> instructions;
        /// <summary>
        /// History of page indexes, with actualPageIndex as the cursor into it. It starts as [0],
        /// and Page0Selected resets it to that whenever the welcome page is shown again.
        /// </summary>
        private List<Int32> visitedPages;
        private Int32 actualPageIndex;
        /// <summary>
        /// Messages from the last script run. If it is non-empty when the worker completes, the
        /// wizard goes to the error page instead of the user page.
        /// </summary>
        private StringBuilder exceptions;

        /// <summary>
        /// Set by AddLicenses from CheckIfLoginExists for the new user's login.
        /// </summary>
        private Boolean userExists = false;
        /// <summary>
        /// True only when CheckIfRepositoryExists returned 1. Page5Selected uses it to choose
        /// between the "connected/upgraded" texts and the "created" texts.
        /// </summary>
        private Boolean repositoryExists = false;
        /// <summary>
        /// True when the page-0 login already has a licence row. When it is false on an existing
        /// repository, the completion page tells the user to ask the administrator for credentials.
        /// </summary>
        private Boolean adminHasLicense = false;
        /// <summary>
        /// Set when the upgrade page is chosen. It selects the upgrade wording on the error path
        /// and on the completion page.
        /// </summary>
        private Boolean isUpgrade = false;

        #endregion

        #region IMPORT

        //USED TO CHANGE APPLICATION FOCUS
        [DllImport("USER32.DLL", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

        /// <summary>
        /// Called after Brivitro is started from the finish page, to bring its main window to the
        /// front.
        /// </summary>
        [DllImport("USER32.DLL")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Sets up the initial history and flags. connectionStringBuilder stays null until Next is
        /// clicked on page 0, so nothing that touches the database may run before that.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            CenterToScreen();

            // Uses the link markup that AllowHtmlString enables in the designer. Clicking the
            // label itself runs buyProLabelControl_Click, which opens the same page.
            buyProLabelControl.Text = "<href=http://www.vendor.example#pricing>(Buy pro)</href>";

            this.visitedPages = new List<int>();
            this.visitedPages.Add(0);
            this.actualPageIndex = 0;

            this.exceptions = new StringBuilder();

            this.userExists = false;
            this.repositoryExists = false;
            this.adminHasLicense = false;

            // Takes the progress bar out of the application-wide look-and-feel and draws it flat,
            // so its own colour settings apply.
            this.progressBarControl.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressBarControl.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
        }

        #region Go to next window

        /// <summary>
        /// Create progress bar and add instruction on the list
        /// </summary>
        /// <returns>Returns false if repository database is not empty.</returns>
        private bool ToProgressWindow(Boolean createDatabase)
        {
            // First probes the target database itself by appending its name as Initial Catalog. If
            // it can be reached, it must be empty; otherwise creation is refused before anything
            // is queued.
            StringBuilder connectionString = new StringBuilder(this.connectionStringBuilder.ConnectionString);
            if (DatabaseHelper.TryConnection(connectionString.Append(";Initial Catalog=").Append(this.databaseTextEdit.Text).ToString(), false))
            {
                if (!DatabaseHelper.IsDatabaseEmpty(this.connectionStringBuilder.ConnectionString, this.databaseTextEdit.Text))
                {
                    CustomMessageBox.CustomMessageBoxForm.Show("Can't create repository with this name, database already exists and is not empty.",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Then connects without a database. The batches are built only if the server itself is
            // reachable with these credentials.
            if (DatabaseHelper.TryConnection(this.connectionStringBuilder.ConnectionString, true))
            {
                this.instructions = new List<string>();

                StringBuilder instructionBuilder = new StringBuilder();
                // createDatabase is true when the repository state was 0. When it is false, the
                // database is taken as already there, so only the USE batch comes before the
                // script.
                if (createDatabase)
                {
                    instructionBuilder.AppendLine("USE [master]");
                    // Doubling ']' keeps the name inside the bracketed identifier. For example,
                    // a]b becomes [a]]b].
                    instructionBuilder.AppendFormat("CREATE DATABASE [{0}]", this.databaseTextEdit.Text.Replace("]", "]]"));
                    instructionBuilder.AppendLine();
                    this.instructions.Add(instructionBuilder.ToString());
                }

                instructionBuilder = new StringBuilder();
                // Queued as its own batch. The worker runs every batch on one connection, so this
                // USE stays in effect for all script batches that follow.
                instructionBuilder.AppendFormat("USE [{0}]", this.databaseTextEdit.Text.Replace("]", "]]"));
                instructionBuilder.AppendLine();
                this.instructions.Add(instructionBuilder.ToString());

                // For a new database the final order is CREATE DATABASE, USE, then each
                // GO-separated batch of the creation script.
                this.instructions.AddRange(SplitScript(SCRIPT_PATH));
                this.progressBarControl.EditValue = 0;
                // Maximum equals the batch count and the designer sets Step to 1. Each successful
                // batch calls PerformStep once, so a complete run ends exactly at Maximum. For
                // example, 40 batches end at 40/40.
                this.progressBarControl.Properties.Maximum = this.instructions.Count;
                // Moves straight to the progress page without ChangeWizardPage, so the progress
                // page never enters the history. Selecting it raises SelectedPageChanged, which
                // starts the worker through Page2Selected.
                this.wizardControl.SelectedPageIndex = 2;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Create progress bar and add upgrade instructions on the list
        /// </summary>
        /// <returns>Returns false if the connection fails or upgrade scripts can't be loaded.</returns>
        private bool ToProgressWindow(RepositoryVersion version)
        {
            if (DatabaseHelper.TryConnection(this.connectionStringBuilder.ConnectionString, true))
            {
                // Both settings must parse as whole numbers. They are parsed outside the try block
                // below, so a bad value throws here rather than showing the script error message.
                int programVersion = int.Parse(Brivitro.Properties.Settings.Default.version);
                int programUpdate = int.Parse(Brivitro.Properties.Settings.Default.update);

                this.instructions = new List<string>();

                StringBuilder instructionBuilder = new StringBuilder();
                // Unlike creation, no CREATE DATABASE is queued. The upgrade starts by switching
                // to the existing database.
                instructionBuilder.AppendFormat("USE [{0}]", databaseTextEdit.Text.Replace("]", "]]"));
                instructionBuilder.AppendLine();
                instructions.Add(instructionBuilder.ToString());

                try
                {
                    // Visits every major version from the repository's version up to the
                    // program's, both included, and collects the matching script files for each.
                    for (int i = version.Version; i <= programVersion; i++)
                    {
                        var files = Directory.GetFiles(SCRIPT_CATALOG_PATH, new StringBuilder().AppendFormat("*upgrade_repository_{0}*", i).ToString()).ToList();
                        foreach (string file in files)
                        {
                            var fileNameParts = file.Split('_', '.');
                            int fileUpdate = int.Parse(fileNameParts[3]);

                            // Skips updates newer than the program's within the program's version,
                            // and updates older than the repository's within the repository's
                            // version. For example, with repository 3.2 and program 4.1: 3_1 is
                            // skipped, 3_2 and 3_5 are kept, 4_1 is kept and 4_2 is skipped. An
                            // update equal to the repository's own is run again.
                            if (!(i == programVersion && fileUpdate > programUpdate || (i == version.Version && fileUpdate < version.Update)))
                            {

                                string fullPath = Path.GetFullPath(file);
                                if (!File.Exists(file))
                                {
                                    CustomMessageBox.CustomMessageBoxForm.Show("Could not find script file: " + fullPath,
                                                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }

                                else
                                    instructions.AddRange(SplitScript(file));
                            }
                        }

                    }
                }
                catch (Exception exception)
                {
                    // Any failure while listing, parsing or reading upgrade scripts cancels the
                    // move to the progress page after its message.
                    CustomMessageBox.CustomMessageBoxForm.Show("Unable to load upgrade scripts\n" + exception.Message,
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // The same progress setup as for creation, except the bar counts only the USE
                // batch plus the selected upgrade batches.
                this.progressBarControl.EditValue = 0;
                this.progressBarControl.Properties.Maximum = this.instructions.Count;
                this.wizardControl.SelectedPageIndex = 2;

                return true;
            }

            return false;

        }

        /// <summary>
        /// Set wizard page: visited pages and actual index
        /// </summary>
        /// <param name="index">Index of new page</param>
        private void ChangeWizardPage(int index)
        {
            // Pages after the current position, left there by Previous, are dropped first.
            this.visitedPages.RemoveRange(this.actualPageIndex + 1, this.visitedPages.Count - this.actualPageIndex - 1);
            // Truncates the history at the cursor and appends the target page; the cursor then
            // moves onto the new last entry. For example, history [0,1] with cursor 1 and target 5
            // becomes [0,1,5] with cursor 2, showing page 5.
            if (!this.visitedPages.Contains(index))
                this.visitedPages.Add(index);

            this.wizardControl.SelectedPageIndex = this.visitedPages[++this.actualPageIndex];
        }

        #endregion

        #region Repository create

        /// <summary>
        /// Execute all instruction from instruction list
        /// </summary>
        private void ExecuteInstructions(Boolean upgrade)
        {
            int instructionCount = upgrade ? this.instructions.Count : this.instructions.Count;
            // Each run starts with no messages, so only its own failure routes to the error page.
            this.exceptions.Clear();
            // A single connection serves every batch, which is what lets the queued USE batches
            // change the database for the batches after them.
            using (SqlConnection connection = new SqlConnection(this.connectionStringBuilder.ConnectionString))
            {
                // A failure to open is not caught here. It leaves DoWork and reaches
                // RunWorkerCompleted as e.Error.
                connection.Open();

                for (int i = 0; i < instructionCount; i++)
                {
                    try
                    {
                        using (SqlCommand command = new SqlCommand(this.instructions[i], connection))
                        {
                            command.ExecuteNonQuery();
                        }
                    }
                    catch (Exception exception)
                    {
                        // Stops at the first failing batch and records only its message. Earlier
                        // batches stay applied, as no transaction wraps them.
                        this.exceptions.AppendLine(exception.Message);
                        return;
                    }

                    // Reports the batch index, not a percentage. The handler uses it as an index
                    // into instructions to echo the batch.
                    this.scriptBackgroundWorker.ReportProgress(i);
                    Thread.Sleep(5);
                }
            }
        }

        /// <summary>
        /// Read stored procedures from script
        /// </summary>
        /// <param name="path">Path to script</param>
        /// <returns>List of store procedures</returns>
        private List<string> SplitScript(string path)
        {
            List<String> procedures = new List<string>();
            // Reads the whole file at once. A missing or unreadable file throws to the caller
            // rather than into the catch below.
            String[] file = File.ReadAllLines(path);
            int count = file.Length;

            // The inner loop stops on a GO line, and this loop's i++ then steps past it. For
            // example, the lines A, B, GO, C give the batches "A\r\nB\r\n" and "C\r\n". A file
            // ending in GO adds no trailing empty batch.
            for (int i = 0; i < count; i++)
            {
                try
                {
                    StringBuilder procedureBuilder = new StringBuilder();
                    // Collects lines until one that is exactly "GO", so that batch separator never
                    // reaches SqlCommand, which cannot run it. The match is case-sensitive and
                    // ignores nothing, so "go" or "GO " with a trailing space stays inside the
                    // batch. The lines after the last GO form the last batch.
                    while (i < count && !file[i].Equals("GO"))
                    {
                        procedureBuilder.AppendLine(file[i]);
                        i++;
                    }

                    procedures.Add(procedureBuilder.ToString());
                }
                catch (Exception exception)
                {
                    CustomMessageBox.CustomMessageBoxForm.Show("Unable to process sql script to create repository\n" + exception.Message,
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return procedures;
        }

        /// <summary>
        /// Add licenses for the new user and the repository creator
        /// </summary>
        /// <param name="repoCreatorLogin">Login from repository creator form</param>
        /// <param name="login">Login of the new user</param>
        /// <param name="userName">Name of the user</param>
        /// <param name="password">Password of the user</param>
        /// <returns>True when sucessfull</returns>
        private bool AddLicenses(String repoCreatorLogin, String login, String userName, String password)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(this.connectionStringBuilder.ConnectionString))
                {
                    connection.Open();

                    StringBuilder instructionBuilder = new StringBuilder();

                    // Also records the result in the userExists field.
                    userExists = DatabaseHelper.CheckIfLoginExists(this.connectionStringBuilder.ConnectionString, login);
                    Boolean licenseAdded = false;

                    if (!userExists)
                    {
                        // Creates the server login in master with the password in a string
                        // literal. Single quotes are doubled, so it'x becomes 'it''x'. The whole
                        // statement list is sent as one batch at the end.
                        instructionBuilder.AppendFormat("use [master]; create login [{0}] with password='{1}', default_database=[master]",
                            login.Replace("]", "]]"), password.Replace("'", "''"));

                        this.userCreatedLabel.Text = "User " + login + " created successfully";
                    }
                    else
                        this.userCreatedLabel.Text = "User " + login + " already exists, all necessary principles are granted for him.";

                    // Switches to the repository database within the same batch, before the user,
                    // role and licence statements.
                    instructionBuilder.AppendFormat("use [{0}];", this.databaseTextEdit.Text.Replace("]", "]]"));

                    // Looks up the database user mapped to the login. A user named after the login
                    // is created only when no such user exists.
                    if (!DatabaseHelper.CheckIfUserExists(this.connectionStringBuilder.ConnectionString,
                        DatabaseHelper.GetUserForLogin(this.connectionStringBuilder.ConnectionString, login, this.databaseTextEdit.Text), this.databaseTextEdit.Text))
                        instructionBuilder.AppendFormat(
                            "create user [{0}] for login [{0}];", login.Replace("]", "]]"));

                    // Only a new user who differs from the page-0 login is added to the 'users'
                    // role.
                    if (!repoCreatorLogin.Equals(login))
                        instructionBuilder.AppendFormat(
                            "exec sp_addrolemember @rolename = 'users', @membername = '{0}';", login.Replace("'", "''"));

                    // A count of 0 means no licence row exists, so one is inserted with the
                    // entered full name. A negative result from a failed check inserts nothing.
                    if (DatabaseHelper.CheckIfUserHasLicense(this.connectionStringBuilder.ConnectionString, login, this.databaseTextEdit.Text) == 0)
                    {
                        licenseAdded = true;
                        instructionBuilder.AppendFormat("insert into licenses([login], user_name, [key]) values('{0}', '{1}', '{2}');",
                            login.Replace("'", "''"), userName.Replace("'", "''"), FREE_KEY);
                    }

                    // The page-0 login also gets a licence, using its login as the user name. This
                    // is skipped when it is the same login as the new user or already has a
                    // licence.
                    if (!(repoCreatorLogin.Equals(login) ||
                        DatabaseHelper.CheckIfUserHasLicense(this.connectionStringBuilder.ConnectionString, repoCreatorLogin, this.databaseTextEdit.Text) != 0))
                    {
                        licenseAdded = true;
                        instructionBuilder.AppendFormat("insert into licenses([login], user_name, [key]) values('{0}', '{0}', '{1}');",
                            repoCreatorLogin.Replace("'", "''"), FREE_KEY);
                    }

                    using (SqlCommand command = new SqlCommand(instructionBuilder.ToString(), connection))
                    {
                        // The batch always runs; a batch without a licence insert reports no row
                        // count, so it succeeds by running.
                        return command.ExecuteNonQuery() >= 0 || !licenseAdded;
                    }
                }
            }
            catch (Exception exception)
            {
                // Any failure opening the connection, checking or running the batch ends with this
                // message and a false result.
                CustomMessageBox.CustomMessageBoxForm.Show("Unable to add user's license\n" + exception.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }

        #endregion

        #region Page reaction

        /// <summary>
        /// Runs on every page change. Returning to page 0 restarts the history and clears the
        /// completion messages, so a new attempt starts from scratch.
        /// </summary>
        private void Page0Selected()
        {
            if (wizardControl.SelectedPageIndex == 0)
            {
                // On page 0, Next starts the work, so the button is captioned Create there and
                // Next everywhere else.
                wizardControl.NextText = "&Create >";
                visitedPages = new List<int>();
                this.visitedPages.Add(0);
                this.actualPageIndex = 0;
                this.userCreatedLabel.Text = String.Empty;
                this.administratorLicenseMessageLabel.Text = String.Empty;
            }
            else
            {
                this.wizardControl.NextText = "&Next >";
            }
        }

        private void Page2Selected(Direction d)
        {
            if (d == Direction.Forward)
            {
                // Next and Back are locked for the run unless the worker is idle and the bar is
                // already full. The worker's completion handler then moves on to page 3 or 4 by
                // itself.
                if (!(!this.scriptBackgroundWorker.IsBusy && (int)this.progressBarControl.EditValue == this.progressBarControl.Properties.Maximum))
                {
                    this.wizardControl.SelectedPage.AllowNext = false;
                    this.wizardControl.SelectedPage.AllowBack = false;
                }

                // Starts DoWork on a worker thread, so the UI stays responsive while the batches
                // run.
                this.scriptBackgroundWorker.RunWorkerAsync();
            }
            else
            {
                this.wizardControl.SelectedPage.AllowNext = true;
                this.wizardControl.SelectedPage.AllowBack = true;
            }
        }

        private void Page5Selected()
        {
            // Texts are filled in only when FinishText is still empty. Failure texts set by
            // Page3NextClicked before arriving here are therefore kept.
            if (String.IsNullOrEmpty(this.completionWizardPage.FinishText))
            {
                if (this.repositoryExists)
                {
                    this.completionWizardPage.Text = isUpgrade ? "Repository upgraded" : "Connected to repository";
                    this.completionWizardPage.FinishText = isUpgrade ?
                        "Repository upgraded successfull" :
                        "Connection to repository successfull.";
                    if (!this.adminHasLicense)
                        this.administratorLicenseMessageLabel.Text =
                            "Please contact your administrator to obtain login credentials";

                }
                else
                {
                    this.completionWizardPage.Text = "Repository created";
                    this.completionWizardPage.FinishText = "Repository has beed successfuly created.";
                }
            }
        }

        #endregion

        #region Page changing event

        private void Page0NextClicked(WizardCommandButtonClickEventArgs e)
        {
            // && binds tighter than ||, so with Windows authentication checked the login and
            // password may be empty, while the host and database are always required.
            if (String.IsNullOrEmpty(this.hostTextEdit.Text) ||
                String.IsNullOrEmpty(this.databaseTextEdit.Text) ||
                (String.IsNullOrEmpty(this.loginTextEdit.Text) ||
                String.IsNullOrEmpty(this.passwordTextEdit.Text)) &&
                !this.windowsAuthenticationCheckEdit.Checked)
            {
                CustomMessageBox.CustomMessageBoxForm.Show("All fields are required",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.wizardControl.SelectedPageIndex = 0;
                // Marking the event handled stops the wizard's own move to the next page. Every
                // branch below sets it, so each handler does its own navigation.
                e.Handled = true;
            }
            else
            {
                String login = this.loginTextEdit.Text;
                //CONNECTION STRING
                this.connectionStringBuilder = new SqlConnectionStringBuilder();
                this.connectionStringBuilder.DataSource = this.hostTextEdit.Text;
                if (this.windowsAuthenticationCheckEdit.Checked)
                    this.connectionStringBuilder.IntegratedSecurity = true;
                else
                {
                    this.connectionStringBuilder.UserID = login;
                    this.connectionStringBuilder.Password = this.passwordTextEdit.Text;
                }
                // Names the connection after this assembly. The same name is passed to
                // GetConnectedUsers when the upgrade page lists connected users.
                this.connectionStringBuilder.ApplicationName = Assembly.GetExecutingAssembly().GetName().Name;

                // Continues only if the server accepts these credentials and IsUserAdmin confirms
                // the login. Otherwise it stays on page 0.
                if (!(DatabaseHelper.TryConnection(this.connectionStringBuilder.ConnectionString, true) &&
                    DatabaseHelper.IsUserAdmin(this.connectionStringBuilder.ConnectionString, this.connectionStringBuilder.UserID)))
                {
                    this.wizardControl.SelectedPageIndex = 0;
                    e.Handled = true;
                    return;
                }

                // Gives the coming run an empty message buffer.
                this.exceptions = new StringBuilder();

                // Result 1 is an existing repository, and 0 or 2 lead to creation. Only 0 queues
                // CREATE DATABASE. Any other value keeps the user on page 0.
                int repositoryState = DatabaseHelper.CheckIfRepositoryExists(this.connectionStringBuilder.ConnectionString, this.databaseTextEdit.Text);
                this.repositoryExists = repositoryState == 1;

                if (repositoryState == 0 || repositoryState == 2)
                {
                    // The result is compared as a year. A negative value means the lookup failed,
                    // 2000 or lower is refused, and anything above 2014 only warns and continues.
                    var SQLVersion = DatabaseHelper.GetSQLServerVersion(this.connectionStringBuilder.ConnectionString);

                    if (SQLVersion < 0)
                    {
                        this.wizardControl.SelectedPageIndex = 0;
                        e.Handled = true;
                        return;
                    }

                    if (SQLVersion <= 2000)
                    {
                        CustomMessageBox.CustomMessageBoxForm.Show("This version of SQL Server is not supported.",
                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.wizardControl.SelectedPageIndex = 0;
                        e.Handled = true;
                        return;
                    }

                    if (SQLVersion > 2014)
                        CustomMessageBox.CustomMessageBoxForm.Show("This version of SQL Server is not supported, but you can try to use it.",
                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // On success ToProgressWindow has already selected page 2. On failure it falls
                    // back to page 0.
                    if (!ToProgressWindow(repositoryState == 0))
                        this.wizardControl.SelectedPageIndex = 0;

                    e.Handled = true;
                }
                else if (repositoryState == 1)
                {
                    // From here on, the connection string targets the repository database, for
                    // both the licence checks and the later script run.
                    this.connectionStringBuilder.InitialCatalog = this.databaseTextEdit.Text;

                    int hasLicense = DatabaseHelper.CheckIfUserHasLicense(
                        this.connectionStringBuilder.ConnectionString,
                        this.connectionStringBuilder.UserID,
                        this.databaseTextEdit.Text);
                    // A negative result means the licence check failed, so it stays on page 0.
                    if (hasLicense < 0)
                    {
                        this.wizardControl.SelectedPageIndex = 0;
                        e.Handled = true;
                        return;
                    }

                    this.adminHasLicense = hasLicense == 1;

                    var repoVer = DatabaseHelper.GetRepositoryVersion(this.connectionStringBuilder.ConnectionString);
                    int programVersion = int.Parse(Brivitro.Properties.Settings.Default.version);
                    int programUpdate = int.Parse(Brivitro.Properties.Settings.Default.update);
                    // An upgrade is needed when the repository is older than the program by
                    // version, or by update within the same version. For example, repository 3.2
                    // with program 3.4 needs one; repository 4.0 with program 3.9 does not.
                    if (!(repoVer.Version >= programVersion && (repoVer.Version != programVersion || repoVer.Update >= programUpdate)))
                    {
                        var sb = new StringBuilder();
                        sb.AppendFormat("Your repository is in version <b>{0}.{1}</b> which is <b>uncompatible</b> with the program version. You need to <b>upgrade</b> it to version <b>{2}.{3}</b>. It is recommended to <b>backup all your data</b>. Click next to upgrade.",
                                    repoVer.Version, repoVer.Update, programVersion, programUpdate);
                        upgradeMessageLabel.Text = sb.ToString();
                        isUpgrade = true;

                        // On this first load an empty list hides the grid, its note and the
                        // Refresh button.
                        RefreshConnectedUsersList(true);
                        ChangeWizardPage(1);
                    }
                    else
                    {
                        // Existing users lead to the completion page and none leads to the user
                        // page. A negative count means failure and returns to page 0.
                        int userCount = DatabaseHelper.GetUsersCount(this.connectionStringBuilder.ConnectionString,
                            this.databaseTextEdit.Text);
                        if (userCount > 0)
                            ChangeWizardPage(5);
                        else if (userCount < 0)
                            this.wizardControl.SelectedPageIndex = 0;
                        else
                            ChangeWizardPage(4);
                    }

                    e.Handled = true;
                }
                else
                {
                    this.wizardControl.SelectedPageIndex = 0;
                    e.Handled = true;
                }
            }
        }

        private void Page1NextClicked(WizardCommandButtonClickEventArgs e)
        {
            // Reads the repository version again at click time and queues the upgrade batches from
            // it. On failure it stays on the upgrade page.
            if (!ToProgressWindow(DatabaseHelper.GetRepositoryVersion(this.connectionStringBuilder.ConnectionString)))
                this.wizardControl.SelectedPageIndex = 1;
            e.Handled = true;
        }

        private void Page3NextClicked(WizardCommandButtonClickEventArgs e)
        {
            // Leaving the error page goes to completion with failure texts. Because FinishText is
            // then non-empty, Page5Selected keeps these texts.
            if (isUpgrade)
            {
                this.completionWizardPage.Text = "Repository not upgraded";
                this.completionWizardPage.FinishText = "Repository upgrade failed.\n Repository may be broken, it is recommended to restore it from backup.";
            }
            else
            {
                this.completionWizardPage.Text = "Repository not created";
                this.completionWizardPage.FinishText = "Repository creation failed.";
            }
            ChangeWizardPage(5);
        }

        private void Page4NextClicked(WizardCommandButtonClickEventArgs e)
        {
            // Login, password and confirmation are required; the full name may be empty.
            if (String.IsNullOrEmpty(this.newUserLoginTextEdit.Text) ||
                String.IsNullOrEmpty(this.newUserPasswordTextEdit.Text) ||
                String.IsNullOrEmpty(this.newUserConfirmPasswordTextEdit.Text))
            {
                CustomMessageBox.CustomMessageBoxForm.Show("All fields are required",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                this.wizardControl.SelectedPageIndex = 4;
                e.Handled = true;
            }
            else
            {
                if (!newUserPasswordTextEdit.Text.Equals(this.newUserConfirmPasswordTextEdit.Text))
                {
                    CustomMessageBox.CustomMessageBoxForm.Show("Passwords not match",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.wizardControl.SelectedPageIndex = 4;
                    e.Handled = true;
                }
                else
                {
                    // The page-0 login is passed as the creator, so it can also receive a licence.
                    bool licenseAdded = AddLicenses(this.loginTextEdit.Text, this.newUserLoginTextEdit.Text,
                        this.newUserNameTextEdit.Text, this.newUserPasswordTextEdit.Text);
                    if (!licenseAdded)
                    {
                        this.userCreatedLabel.Text = "Unable to insert license to user " + this.newUserLoginTextEdit.Text;
                        this.wizardControl.SelectedPageIndex = 4;
                    }
                    else
                        ChangeWizardPage(5);

                    // Once the login exists, its password is set to the entered one, which also
                    // covers a login that already existed. A failure here returns to the user
                    // page.
                    if (DatabaseHelper.CheckIfLoginExists(this.connectionStringBuilder.ConnectionString, this.newUserLoginTextEdit.Text) && !DatabaseHelper.ChangeUserPassword(
                        this.connectionStringBuilder.ConnectionString, this.newUserLoginTextEdit.Text, this.newUserPasswordTextEdit.Text))
                    {
                        // The history had moved on to the last page; it steps back with the page.
                        if (licenseAdded)
                            this.actualPageIndex--;
                        this.wizardControl.SelectedPageIndex = 4;
                        e.Handled = true;
                    }
                    else
                        e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Pages without their own handler pass their current index to ChangeWizardPage.
        /// </summary>
        private void OtherPageNextClicked(WizardCommandButtonClickEventArgs e)
        {
            ChangeWizardPage(this.wizardControl.SelectedPageIndex);
            e.Handled = true;
        }

        private void wizardControl1_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {

            // Focuses the wizard's Next button through a private field, so Enter moves forward.
            // This depends on the field name btnNext inside the wizard library in use.
            FieldInfo fi = typeof(WizardControl).GetField("btnNext",
                                BindingFlags.NonPublic | BindingFlags.Instance);
            ((fi.GetValue(wizardControl) as BaseButton)).Focus();

            Page0Selected();
            if (this.wizardControl.SelectedPageIndex == 2)
                Page2Selected(e.Direction);
            else if (this.wizardControl.SelectedPageIndex == 5)
                Page5Selected();
        }

        private void wizardControl1_NextClick(object sender, WizardCommandButtonClickEventArgs e)
        {
            WizardControl wizard = sender as WizardControl;
            // Chooses the handler by the page on which Next was clicked, using the page order from
            // the designer.
            switch (wizard.SelectedPageIndex)
            {
                case 0: Page0NextClicked(e); break;
                case 1: Page1NextClicked(e); break;
                case 3: Page3NextClicked(e); break;
                case 4: Page4NextClicked(e); break;
                default: OtherPageNextClicked(e); break;
            }
        }

        #endregion

        #region Background worker

        private void scriptBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. It reaches the UI only through ReportProgress, whose
            // handler runs on the UI thread.
            ExecuteInstructions(this.isUpgrade);
        }

        private void scriptBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // CancelAsync only sets CancellationPending. Once it is set, reports that are still
            // queued no longer touch the controls.
            if (!scriptBackgroundWorker.CancellationPending)
            {
                this.progressBarControl.PerformStep();
                this.progressBarControl.Update();
                // Echoes the batch just executed into the details box, which stays hidden until
                // Show details is checked.
                this.scriptTextBox.AppendText(this.instructions[e.ProgressPercentage]);
            }
        }

        private void scriptBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A run stopped by an error outside its batches, such as a connection that does not
            // open, fails as a batch does.
            if (e.Error != null)
                this.exceptions.AppendLine(e.Error.Message);
            // The message box area on the error page is shown only when there are messages.
            this.exceptionsErrorLayoutControlItem.ContentVisible = exceptions.Length > 0;
            this.exceptionsTextBox.Text = this.exceptions.ToString();
            // Success leads to the user page after both creation and upgrade.
            if(exceptions.Length>0)
                ChangeWizardPage(3);
            else
                ChangeWizardPage(4);
        }

        #endregion

        #region Details checkedit

        private void showDetailsCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // The script details area starts hidden in the designer, and this checkbox toggles it.
            scriptProgressLayoutControlItem.ContentVisible = showDetailsCheckEdit.Checked;
        }

        #endregion

        #endregion

        private void wizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            // Stores the host, database, page-0 login and new user login through
            // ConfigurationFileHelper before exiting.
            ConfigurationFileHelper.SaveLoginValues(this.hostTextEdit.Text, this.databaseTextEdit.Text, this.loginTextEdit.Text, this.newUserLoginTextEdit.Text);

            if (runBrivitroCheckEdit.Checked)
            {
                try
                {
                    var sb = new StringBuilder();
                    // The executable is resolved against the current directory, not the assembly
                    // location.
                    sb.Append(Environment.CurrentDirectory);
                    sb.Append(Path.DirectorySeparatorChar);
                    sb.Append(Brivitro.Properties.Settings.Default.brivitroExename);

                    var process = new Process();
                    process.StartInfo.FileName = sb.ToString();
                    process.Start();

                    // USER32 exists on Windows only; under Mono Brivitro just starts. Its window
                    // handle is known once it waits for input.
                    if (Environment.OSVersion.Platform == PlatformID.Win32NT && process.WaitForInputIdle())
                        SetForegroundWindow(process.MainWindowHandle);
                }
                catch (Exception exception)
                {
                    CustomMessageBox.CustomMessageBoxForm.Show("Unable to run Brivitro\n" + exception.Message,
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

            // Exit closes the form with CloseReason.ApplicationExitCall, so MainForm_FormClosing
            // closes it without asking again.
            Application.Exit();
        }

        void customToolTipController_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            Process process = new System.Diagnostics.Process();
            // Opens the link clicked in an HTML tooltip from customToolTipController. A failure to
            // start it only shows a message.
            process.StartInfo.FileName = e.Link;
            process.StartInfo.Verb = "open";
            process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            try
            {
                process.Start();
            }
            catch (Exception exception)
            {
                CustomMessageBox.CustomMessageBoxForm.Show("Unable to go to the link\n" + exception.Message,
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void wizardControl1_PrevClick(object sender, WizardCommandButtonClickEventArgs e)
        {
            // Steps the cursor back and shows that page without trimming the history. The next
            // ChangeWizardPage call drops the entries after the cursor.
            if (this.visitedPages.Count > 0)
                this.wizardControl.SelectedPageIndex = this.visitedPages[--this.actualPageIndex];

            e.Handled = true;
        }

        private void buyProLabelControl_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.vendor.example#pricing");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void windowsAuthenticationCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // With Windows authentication checked, the login and password rows, their labels, the
            // help icon and the spacer are hidden.
            loginLabelLoginLayoutControlItem.ContentVisible = loginHelpLoginLayoutControlItem.ContentVisible = loginTextLoginLayoutControlItem.ContentVisible 
            = passwordLablelLoginLayoutControlItem.ContentVisible = loginLayoutEmptySpaceItem2.ContentVisible 
            = passwordTextLoginLayoutControlItem.ContentVisible = !windowsAuthenticationCheckEdit.Checked;
        }

        private void wizardControl1_CancelClick(object sender, CancelEventArgs e)
        {
            if (CustomMessageBox.CustomMessageBoxForm.Show("Are you sure want to cancel installation?", 
                "Cancel", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Sets only the cancellation flag on the worker. Application.Exit then ends the
                // application.
                scriptBackgroundWorker.CancelAsync();
                Application.Exit();
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close started by the user asks for confirmation. Answering anything but Yes
            // cancels the close.
            if (e.CloseReason == CloseReason.UserClosing)
                if (CustomMessageBox.CustomMessageBoxForm.Show("Are you sure want to cancel installation?",
                    "Cancel", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    e.Cancel = true;
                else
                {
                    scriptBackgroundWorker.CancelAsync();
                    Application.Exit();
                }
        }

        private void textEdit_Enter(object sender, EventArgs e)
        {
            TextEdit textEdit = sender as TextEdit;
            // Selects the whole text when an editor gains focus, so typing replaces the previous
            // value.
            textEdit.SelectionStart = 0;
            textEdit.SelectionLength = textEdit.Text.Length;
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            RefreshConnectedUsersList(false);
        }

        private void RefreshConnectedUsersList(Boolean first)
        {
            // Lists users connected to the repository database. The host and this application's
            // name go with the connection string.
            var connectedUsers = DatabaseHelper.GetConnectedUsers(connectionStringBuilder.ConnectionString,
                this.databaseTextEdit.Text, this.connectionStringBuilder.DataSource, this.connectionStringBuilder.ApplicationName);

            // Only the first load with nobody connected hides the grid area. A refresh always
            // rebinds the list, even an empty one, and does not show hidden items again.
            if (first && connectedUsers.Count==0)
            {
                this.gridUpgradeLayoutControlItem.ContentVisible = this.message2UpgradeLayoutControlItem.ContentVisible
                = this.refreshUpgradeLayoutControlItem.ContentVisible = false;
            }
            else
            {
                this.upgradeGrid.DataSource = connectedUsers;
                this.upgradeGrid.Refresh();
            }
        }
    }
}
